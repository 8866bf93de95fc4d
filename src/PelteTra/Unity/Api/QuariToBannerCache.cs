/*
 * Holds one downloaded banner. Load asks the downloader, and the callback either stores a non-null
 * result and reports it loaded, or reports failure. ShowBanner hands the stored banner to the
 * canvas and returns false until one has arrived.
 */
using UnityEngine;

namespace PelteTra.Unity.Api
{
    public static class QuariToBannerCache
    {
        public static BannerObject loadedBanner = null;
        static System.Action<BannerObject> all;

        public static void Load()
        {
            QuariToBannerDownloader.Load(LoadCallback);
        }

        public static void LoadCallback(BannerObject result)
        {
            // A failed load keeps any banner stored by an earlier load.
            if (result == null)
            {
                QuariToAdListener.BannerFailedToLoad();
                return;
            }
            loadedBanner = result;
            QuariToAdListener.BannerLoaded();
        }

        public static bool IsLoadedBanner()
        {
            return loadedBanner != null;
        }

        public static bool ShowBanner()
        {
            if(loadedBanner == null)
                return false;
            QuariToCanvas.instance.Show(loadedBanner);
            return true;
        }

        public static void HideBanner()
        {
            // The canvas lookup returns null when no QuariToCanvas is found in the scene.
            if (QuariToCanvas.instance != null)
                QuariToCanvas.instance.Close();
        }
    }
}
