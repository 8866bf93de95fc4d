/*
 * Entry point for banners in a scene. Awake keeps the object across scene loads, subscribes it to
 * banner events and starts a load with the api key set on this component. The static methods
 * forward to QuariToBannerCache, and the listener methods only log each event.
 */
using PelteTra.Unity.Common;
using PelteTra.Unity.Api;
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuariTo : MonoBehaviour, IBannerAdListener
{
    public string apiKey;

    public void Awake()
    {
        // Keeping the object alive keeps the registered listener valid after scene changes.
        DontDestroyOnLoad(gameObject);
        QuariToAdListener.AddBannerCallback(this);
        Initialize(apiKey);
    }

    public static void Initialize(string apiKey)
    {
        // The key is set before Load because the downloader reads it when building the request.
        QuariToSettings.apiKey = apiKey;
        QuariToBannerCache.Load();
    }

    public static bool IsLoadedBanner()
    {
        return QuariToBannerCache.IsLoadedBanner();
    }

    public static bool ShowBanner()
    {
        return QuariToBannerCache.ShowBanner();
    }

    public static void HideBanner()
    {
        QuariToBannerCache.HideBanner();
    }

    public void onBannerLoaded()
    {
        Debug.Log("Banner loaded");
    }

    public void onBannerFailedToLoad()
    {
        Debug.Log("Banner failed to load");
    }

    public void onBannerShown()
    {
        Debug.Log("Banner opened");
    }

    public void onBannerClicked()
    {
        Debug.Log("Banner clicked");
    }

    public void onBannerClosed()
    {
        Debug.Log("Banner closed");
    }
}
