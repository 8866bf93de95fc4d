/*
 * Toggles the target object on and off while this component is enabled: TIME_ENABLE seconds shown,
 * then TIME_DISABLE seconds hidden. Each Set method updates isActive and time together before the
 * coroutine waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Периодически включает и выключает объект
/// </summary>
public class SatActiveObjectFromTime : MonoBehaviour
{
    public GameObject target;
    public float TIME_ENABLE = 1.0f;
    public float TIME_DISABLE = 5.0f;

    bool isActive = false;
    private float time = 0;

    public void OnEnable ()
    {
        // Resets to the hidden state so the coroutine's first pass flips to shown. With the
        // defaults the target shows for 1 s, hides for 5 s, and repeats.
        SetDisable();

        StartCoroutine(SwichActive());
    }

    public void OnDisable ()
    {
        StopAllCoroutines();
    }

    public void SetEnable()
    {
        isActive = true;
        time = TIME_ENABLE;
        target.gameObject.SetActive(isActive);
    }

    public void SetDisable()
    {
        isActive = false;
        time = TIME_DISABLE;
        target.gameObject.SetActive(isActive);
    }

    IEnumerator SwichActive()
    {
        while (true)
        {
            if (isActive == false)
            {
                SetEnable();
            }
            else
            {
                SetDisable();
            }

            // Waits in unscaled time, so changing Time.timeScale does not stretch or stall the
            // cycle.
            yield return new WaitForSecondsRealtime(time);
        }
    }
}
