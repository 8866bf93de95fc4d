/*
 * Shows or hides a tame button and, from each enable, turns it toward the main camera every 0.1 s.
 */
using UnityEngine;

public class AnimalsBtnTame : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }


    private void OnEnable()
    {
        InvokeRepeating("RotateRepeating", 0.1f, 0.1f);
    }
    private void OnDisable()
    {
    }

    void RotateRepeating()
    {
        // Camera.main is null when no camera is tagged MainCamera; the turn is skipped then.
        if (Camera.main)
        {
            transform.LookAt(Camera.main.transform.position);
        }
    }
}
