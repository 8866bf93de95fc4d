/*
 * Orbits a third-person camera rig around a followed transform: each LateUpdate reads touch drags
 * into yaw and pitch angles, then moves the rig to the followed transform and applies those
 * angles. While the character walks without strafing and no touch rotates the view, yaw eases
 * toward the followed transform's forward. The serializable settings class places the pivot and
 * main camera at a start pose and tweens them to an end pose over a set time.
 */
using SphereStylizedNature;
using System;
using DG.Tweening;
using UnityEngine;

public class ThirdPersonCameraController : MonoBehaviour
{
    public Transform m_cam;
    public float rotationSensitivity;

    public float yMinLimit;
    public float yMaxLimit;

    public ThirdPersonCameraControllerStartSettings settings;

    private Vector2 rotationAngle;
    private Vector3 lastUp;

    private Transform curRotationSpace;

    private Quaternion rotation = Quaternion.identity;

    [HideInInspector]
    public bool nowRotate
    {
        get
        {
            return SceneController.instance.panelOnPointerEvent.toucheInputDeltaMy.isTouch;
        }
    }

    protected virtual void Awake()
    {
        ResetRotationSpace();
        // Starts from the saved sensitivity, then follows later sensitivity events.
        rotationSensitivity = MyGameManager.cameraSesitivity;
        Events.instance.AddListener<EventSetCameraSesitivity>(SetSensitivity);
    }

    private void OnDestroy()
    {
        Events.instance.RemoveListener<EventSetCameraSesitivity>(SetSensitivity);
    }

    private void SetSensitivity(EventSetCameraSesitivity arg)
    {
        rotationSensitivity = arg.value;
    }

    public void SetCameraOffset(Vector3 offset)
    {
        m_cam.localPosition = offset;
    }

    public void ResetCameraOffset()
    {
        // Default local offset: 1.3 up and 2.7 behind the rig.
        SetCameraOffset(new Vector3(0, 1.3f, -2.7f));
    }

    public void SetRotationSpace(Transform newSpace)
    {
        curRotationSpace = newSpace;
    }

    public void ResetRotationSpace()
    {
        curRotationSpace = SceneIsland.instance.thirdPersonCharacter.transform;
    }

    protected virtual void LateUpdate()
    {
        UpdateInput();
        UpdateTransform();
    }

    private void UpdateInput()
    {
        // Drags count only while unpaused, outside menus and with the pointer down; with
        // sensitivity 0.2, a 10-unit horizontal delta adds 2 degrees of yaw, which is never
        // wrapped.
        bool validTouch = !MApplication.pause && !MyPlayer.instance.inMenu && SceneController.instance.panelOnPointerEvent.onPointerDown;
        if (validTouch)
        {
            Vector2 delta = SceneController.instance.panelOnPointerEvent.toucheInputDeltaMy.GetTouchDelta();
            rotationAngle.x += delta.x * rotationSensitivity;
            rotationAngle.y = ClampAngle(rotationAngle.y - (delta.y * rotationSensitivity), yMinLimit, yMaxLimit) % 360;
        }

        if (!SceneIsland.instance.thirdPersonCharacter.isStrafing &&
            SceneIsland.instance.thirdPersonCharacter.isMovig &&
            !nowRotate)
        {
            var forward = curRotationSpace.transform.forward;

            var rotationForward = transform.forward;

            var angle = MSystem.Utility.MyUtils.AngleAroundAxisZ(forward, rotationForward);

            // Moves yaw by a deltaTime fraction of the remaining angle each frame, so it settles
            // gradually rather than snapping.
            rotationAngle.x = Mathf.LerpAngle(rotationAngle.x, rotationAngle.x - angle, Time.deltaTime);
        }
    }

    private void UpdateTransform()
    {
        // Position follows every frame, but rotation is frozen while a menu is open.
        transform.position = curRotationSpace.position;
        if (MyPlayer.instance.inMenu)
            return;
        transform.rotation = Quaternion.AngleAxis(rotationAngle.x, Vector3.up) * Quaternion.AngleAxis(rotationAngle.y, Vector3.right);

    }

    private float ClampAngle(float angle, float min, float max)
    {
        // Wraps one full turn at most, then clamps: 370 with limits -30 to 60 becomes 10 and stays
        // 10.
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);

    }
}

[Serializable]
public class ThirdPersonCameraControllerStartSettings
{
    public GameObject cameraPivot;
    public GameObject cameraMain;

    public float time;

    public Vector3 cameraStartRotation;
    public Vector3 cameraEndRotation;

    public Vector3 cameraStartPos;
    public Vector3 cameraEndPos;

    public void SetStartPos()
    {
        // Adds the start offset to the player's Euler angles; call this before StartRotation so
        // the tweens begin from the start pose.
        cameraPivot.transform.localRotation = Quaternion.Euler(UserControlPerson.instance.rotation.eulerAngles + cameraStartRotation);
        cameraMain.transform.localPosition = cameraStartPos;
        cameraMain.transform.localRotation = Quaternion.identity;
    }

    public void StartRotation(TweenCallback callback)
    {
        cameraMain.transform.DOLocalMove(cameraEndPos, time);
        // Both tweens share time, but only the pivot rotation tween invokes the callback when it
        // completes.
        cameraPivot.transform.DOLocalRotate(UserControlPerson.instance.rotation.eulerAngles + cameraEndRotation, time).OnComplete(callback);
    }
}
