using UnityEngine;

/// <summary>
/// The move joystick; isBuild is set while it steers the building placement.
/// </summary>
public class Joystick : MonoBehaviour
{
	public bool isBuild;
}
