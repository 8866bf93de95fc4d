using UnityEngine;

/// <summary>
/// The player's automatic target selection (settings: auto target).
/// </summary>
public class PlayerAutoTarget : MonoBehaviour
{
}
