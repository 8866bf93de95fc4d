/*
 * Three public methods with empty bodies, so calling any of them has no effect.
 */
using UnityEngine;

public class PetAnimation : MonoBehaviour
{
    public void FadeEnd()
    {
    }

    public void OnAttack()
    {
    }

    public void OnAttackStart()
    {
    }
}
