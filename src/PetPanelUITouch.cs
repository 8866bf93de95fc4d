/*
 * While a press on the panel is held, turns CurrentPet about the vertical axis by the sideways
 * movement of the finger that began the press. OnPointerDown records that finger's id and start
 * position. Update then reads each new position through GetTouchDelta and GetDelta, which measure
 * from lastPosition and move it forward. OnPointerUp clears this shared state, so the next press
 * starts fresh. A press that begins with no touch in the Began phase leaves touchId at -1, so no
 * touch matches and the pet does not turn.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PetPanelUITouch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool onPointerDown;

    /// <summary>
    /// Only x is used; it is the accumulated turn in degrees and is kept between presses, so a new
    /// drag continues from the last angle.
    /// </summary>
    private Vector2 rotationAngle;

    public Transform CurrentPet;

    private float rotationSensitivity = 1;

    private int touchId = -1;

    private Vector2 lastPosition;

    private void Update()
    {
        if (onPointerDown && CurrentPet)
        {
            if (Input.touchCount > 0)
            {
                // Frames where the newest touch has not moved since the last reading are skipped,
                // so a held but still finger adds no turn.
                if (lastPosition != Input.GetTouch(Input.touchCount - 1).position)
                {
                    Debug.Log($"{lastPosition} {Input.GetTouch(Input.touchCount - 1).position}");

                    Vector2 delta = GetTouchDelta();

                    // The sensitivity was already applied in GetDelta, so a 10-pixel move at
                    // sensitivity 1 adds 10 degrees, and at 2 it adds 40.
                    rotationAngle.x += delta.x * rotationSensitivity;
                    CurrentPet.rotation = Quaternion.AngleAxis(rotationAngle.x, -Vector3.up);
                }
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A second press while one is held is ignored, so the finger being followed stays the
        // same.
        if (onPointerDown)
            return;

        onPointerDown = true;
        touchId = -1;

        // Follows the first touch found in the Began phase.
        foreach (var touch in Input.touches)
        {
            if (touch.phase == TouchPhase.Began)
            {
                touchId = touch.fingerId;
                lastPosition = touch.position;
                break;
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        onPointerDown = false;
        lastPosition = Vector2.zero;

        touchId = -1;
    }

    /// <summary>
    /// Wraps the angle by one turn at most, then clamps it: -370 becomes -10, which is then clamped
    /// into [min, max].
    /// </summary>
    private float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    public Vector2 GetTouchDelta()
    {
        if (!onPointerDown)
            return Vector2.zero;

        var result = Vector2.zero;

        foreach (var touch in Input.touches)
        {
            // Only the tracked finger counts, and only while it is Moved or Stationary. A lifted
            // or cancelled finger yields a zero delta.
            if (touch.fingerId == touchId && (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary))
            {
                result = GetDelta(touch.position);
                break;
            }
        }

        return result;
    }

    private Vector2 GetDelta(Vector2 newPos)
    {
        Vector3 delta = newPos - lastPosition;
        delta *= rotationSensitivity;
        // The reading becomes the new baseline, so each call returns only the movement since the
        // previous call.
        lastPosition = newPos;

        return delta;
    }
}
