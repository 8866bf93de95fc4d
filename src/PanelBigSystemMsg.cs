/*
 * Message panel that shows the text of each EventBigSystemMsg once Init has subscribed it, and
 * unsubscribes when it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelBigSystemMsg : MonoBehaviour
{
    public Text textMsg;

    /// <summary>
    /// Must be called before any message can arrive; this class never calls it itself.
    /// </summary>
    public void Init()
    {
        Events.instance.AddListener<EventBigSystemMsg>(SystemMsgListener);
    }

    void OnDestroy()
    {
        Events.instance.RemoveListener<EventBigSystemMsg>(SystemMsgListener);
    }

    private void SystemMsgListener(EventBigSystemMsg arg)
    {
        Show(arg.msg);
    }

    public void Show(string msg)
    {
        textMsg.text = msg;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
