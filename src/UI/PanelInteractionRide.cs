using UnityEngine;

/// <summary>
/// The ride button shown near the player's pet.
/// </summary>
public class PanelInteractionRide : MonoBehaviour
{
}
