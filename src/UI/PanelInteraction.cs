using UnityEngine;

/// <summary>
/// The in-game controls: joystick and action buttons.
/// </summary>
public class PanelInteraction : MonoBehaviour
{
	public Joystick joystick;
}
