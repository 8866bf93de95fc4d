/*
 * Tracks whether the pointer is down on this area and sums each drag's movement into
 * toucheInputDeltaMy, which starts empty at every press and release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The screen area that turns the camera: pressing and dragging on it.
/// </summary>
public class PanelOnPointerEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{
	public bool onPointerDown;

	public TouchInputDelta toucheInputDeltaMy = new TouchInputDelta();

	public void OnPointerDown(PointerEventData eventData)
	{
		onPointerDown = true;
		toucheInputDeltaMy.isTouch = true;
		// The result is dropped: reading it only clears movement left over from an earlier drag.
		toucheInputDeltaMy.GetTouchDelta();
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		onPointerDown = false;
		toucheInputDeltaMy.isTouch = false;
		toucheInputDeltaMy.GetTouchDelta();
	}

	public void OnDrag(PointerEventData eventData)
	{
		toucheInputDeltaMy.AddDelta(eventData.delta);
	}
}
