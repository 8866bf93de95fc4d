using UnityEngine;

/// <summary>
/// The tame button shown near a tameable animal.
/// </summary>
public class PanelInteractionTame : MonoBehaviour
{
}
