/*
 * Fetches one banner. It posts the api key and app id to the ad server and parses the JSON reply
 * into a BBObject. The image then comes either from the on-disk cache or from a fresh download,
 * which is saved as a JPEG under persistentDataPath/banners and recorded in ParseObjects' cache
 * collection. The work runs as a coroutine on the StaticCoroutine host, and the callback gets a
 * BannerObject with its sprite, or null on request error, non-positive bid or image failure.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using UnityEngine;
using PelteTra.Unity.Api;
using PelteTra.Unity.Common;

namespace PelteTra.Unity.Api
{
    public static class QuariToBannerDownloader
    {
        public static void Load(System.Action<BannerObject> callback)
        {
            WWWForm form = new WWWForm();
            form.AddField("apiKey", QuariToSettings.apiKey);
            form.AddField("appId", QuariToSettings.appId);

            // Passing the form makes this a POST.
            WWW www = new WWW(QuariToSettings.getUrl, form);
            StaticCoroutine.DoCoroutine(WaitForRequest(www, callback));
        }

        static IEnumerator WaitForRequest(WWW www, System.Action<BannerObject> callback)
        {
            yield return www;
            // WWW signals success with a null or empty error string, so only a non-empty one
            // counts as failure.
            if (www.error != null && www.error != string.Empty)
            {
                www.Dispose();
                callback(null);
                yield break;
            }

            BBObject data = JsonUtility.FromJson<BBObject>(www.text);
            www.Dispose();

            // A bid of zero or less means there is no banner to show.
            if (data.bid <= 0)
            {
                callback(null);
                yield break;
            }

            PelteTra.Unity.Common.ImageCacheCollection cachedBanners = ParseObjects.instance.CachedBannerCollection;
            // Cache hits are matched on image URL, so a changed URL is downloaded again; the link and
            // bid are the server's current ones.
            PelteTra.Unity.Common.ImageCacheDataModel cached = cachedBanners.CachedBanners.Find(x => x.Data.url == data.url);
            if (cached != null)
            {
                BannerObject result = new BannerObject(data);
                Texture2D tex = LoadCachedImage(cached.Data.url);
                // The pivot (0.5, 0.5) centres the sprite on the image.
                result.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                callback(result);
            }
            else
            {
                using WWW remoteImg = new WWW(data.url);
                //=== Wait For download ===
                yield return remoteImg;
                // Read once: each read of texture makes a new one. A download error, or no texture,
                // reports failure.
                Texture2D texture = string.IsNullOrEmpty(remoteImg.error) ? remoteImg.texture : null;
                if (texture == null)
                {
                    callback(null);
                    yield break;
                }
                BannerObject result = new BannerObject(data);
                result.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                SaveCachedImage(data, texture);
                callback(result);
            }
        }

        static Texture2D LoadCachedImage(string url)
        {
            string path = GetPathJPG(url);
            byte[] bytes = SaveController.LoadByte(path);
            
            // The starting size is only a placeholder, since LoadImage resizes the texture to the
            // decoded image.
            Texture2D texture = new Texture2D(Screen.width, Screen.height);
            texture.LoadImage(bytes);

            return texture;
        }

        static void SaveCachedImage(BBObject data, Texture2D img)
        {
            string path = GetPathJPG(data.url);
            
            // JPEG quality 50 out of 100.
            byte[] bytes = (img != null) ? img.EncodeToJPG(50) : null;

            // The folder is created first because the file path lies inside it.
            DirectoryInfo dirInfo = new DirectoryInfo(Application.persistentDataPath + "/banners");
            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }

            SaveController.SaveByte(bytes, path);

            PelteTra.Unity.Common.ImageCacheCollection cachedBanners = ParseObjects.instance.CachedBannerCollection;
            cachedBanners.CachedBanners.Add(new PelteTra.Unity.Common.ImageCacheDataModel
            {
                Data = data,
                ImgPath = path
            });
            // The updated collection is assigned back to ParseObjects.
            ParseObjects.instance.CachedBannerCollection = cachedBanners;
        }

        static string GetPathJPG(string url)
        {
            // The file name is the last non-empty path segment, so URLs ending in the same segment
            // share a file. A URL ending in /img/ad1.png is saved as banners/ad1.png.jpg.
            string[] splitURL = url.Split(new[] { "/" }, System.StringSplitOptions.RemoveEmptyEntries);
            string filename = splitURL.Last();
            return string.Format("{0}/banners/{1}.jpg", Application.persistentDataPath, filename);
        }
    }
}
