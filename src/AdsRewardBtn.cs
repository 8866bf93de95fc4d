/*
 * Drives a reward-ad button between two looks. In the countdown look the button is locked and the
 * timer items show the given text. In the available look the button is shown and clickable, and
 * the active items replace the timer items. With no time label, the countdown hides the whole
 * button instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdsRewardBtn : MonoBehaviour
{
    public Button btn;
    public Image imgIcon;
    public Text textTime;
    public GameObject[] ItemForTimer;
    public GameObject[] ItemForActive;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateTimer(string time)
    {
        // The button is locked before the label check, so it stays non-interactable even when the
        // object gets hidden.
        btn.interactable = false;
        if (textTime != null)
        {
            SetActive(ItemForTimer, true);
            SetActive(ItemForActive, false);
            textTime.text = time;
        }
        else
            Hide();
    }

    public void AdsAvailable()
    {
        Show();
        btn.interactable = true;
        SetActive(ItemForTimer, false);
        SetActive(ItemForActive, true);
    }

    /// <summary>
    /// A null array or a null element throws here.
    /// </summary>
    private void SetActive(GameObject[] array,bool value)
    {
        foreach (var item in array)
        {
            item.SetActive(value);
        }
    }
}
