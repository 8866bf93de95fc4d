/*
 * Shows a share window that reports the player's day count, and sends a share intent with
 * localized text and the game link. Init subscribes to EventShowShare, and that event opens the
 * window through Show. Show pauses the app, loads a promo texture and fills the main text.
 * Buttonshare builds the post from DaysCount, GameName and GameUrl, attaches the texture if it
 * loaded, and then calls CloseWindow. CloseWindow unpauses, hides the panel and drops the texture
 * before unloading unused assets. StartShareScreenShot follows a separate path: it asks the save
 * manager for a screenshot and shares it in ShareScreenShot without using the window.
 */
using UnityEngine;
using UnityEngine.UI;
using Survival;

public class PanelShare : MonoBehaviour
{
    public Text Main;
    /// <summary>
    /// Set in Show and read later by Buttonshare, so the post reports the count as it was when the
    /// window opened.
    /// </summary>
    ushort DaysCount;

    public string GameName;
    public string GameUrl;

    Texture2D shareTexture;
	
    public void Init()
    {
        Events.instance.AddListener<EventShowShare>(ShowShareListener);
    }
    void OnDestroy()
    {
        Events.instance.RemoveListener<EventShowShare>(ShowShareListener);
    }

    void ShowShareListener(EventShowShare res)
    {
        Show();
    }

   public void Show()
    {
        MApplication.pause = true;
        // If the resource is missing this is null, and Buttonshare then shares text only.
        shareTexture = Resources.Load<Texture2D>("Image/PromoArt");
        DaysCount = (ushort)MyPlayer.instance.statistic.daysCount;

        Main.text = string.Format(Localization.GetText("#ShareMainText"), DaysCount);

        gameObject.SetActive(true);
    }

    public void Buttonshare()
    {
        WorldEvents.EventStartLoading();
        MyAppodeal.SetShow(true);
        //预定义分享信息
        string subject    = Localization.GetText("#Share");

        string shareText  = string.Format(Localization.GetText("#SharePostText"), DaysCount, GameName);

        shareText = shareText + "\n" + GameUrl;

        if( shareTexture == null )
        {
            AndroidSocialGate.StartShareIntent(subject, shareText, string.Empty);
        }
        else
        {
            AndroidSocialGate.StartShareIntent(subject, shareText, shareTexture, string.Empty);       
        }
        
        
        CloseWindow();
    }

    public void CloseWindow()
    {
        MApplication.pause = false;
        gameObject.SetActive(false);

        // Clearing the reference first means nothing here still holds the texture when
        // UnloadUnusedAssets runs, so the texture can be freed.
        shareTexture = null;    

        Resources.UnloadUnusedAssets();
    }

    public void StartShareScreenShot()
    {
        MenuSound.TakeScreenshot();
        // The coroutine runs on the save manager's MonoBehaviour, and ShareScreenShot is passed as
        // the callback that receives the captured texture.
        SceneIsland.instance.saveManager.StartCoroutine(SceneIsland.instance.saveManager.TakeScreanShot(ShareScreenShot,1));
    }

    public void ShareScreenShot(Texture2D tex)
    {
        //预定义分享信息
        string subject = Localization.GetText("#Share");
        string text =  Localization.GetText("#DinoShareScreenShot");

        text = text + "\n" + GameUrl;
        // A null texture falls back to a text-only share.
        if (tex == null)
        {
            AndroidSocialGate.StartShareIntent(subject, text, string.Empty);
        }
        else
        {
            AndroidSocialGate.StartShareIntent(subject, text, tex, string.Empty);
        }
    }

    void OnShareIntentListener (bool result, string appName)
    {
        Debug.Log (result + " " + appName);
    }
}
