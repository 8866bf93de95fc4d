using UnityEngine;

/// <summary>
/// Flight of a flying animal while it is wild.
/// </summary>
public class AnimalFlying : MonoBehaviour
{
}
