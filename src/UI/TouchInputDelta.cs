using System;
using UnityEngine;

/// <summary>
/// Drag movement of the camera touch area: isTouch while the pointer is down, and the movement
/// gathered since the last GetTouchDelta.
/// </summary>
[Serializable]
public class TouchInputDelta
{
	public bool isTouch;

	private Vector2 _delta;

	/// <summary>The movement since the last call; reading it starts a new gathering.</summary>
	public Vector2 GetTouchDelta()
	{
		Vector2 delta = _delta;
		_delta = Vector2.zero;
		return delta;
	}

	public void AddDelta(Vector2 delta)
	{
		_delta += delta;
	}
}
