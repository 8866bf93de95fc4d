using UnityEngine;

/// <summary>
/// An animal's sounds, on the animal's model.
/// </summary>
public class NPCSound : MonoBehaviour
{
}
