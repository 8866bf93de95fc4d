// "Logo", the first scene: the store's logo, and the object kept through every load with the banner SDK.
using PelteTra.Unity.Api;
using UnityEngine;

namespace Example
{
    public static class LogoScene
    {
        public static void Build()
        {
            var canvas = Make.Canvas("Canvas").transform;
            Make.Ui<Logo>("Logo", canvas)
                .Set("logoIos", Make.Image(canvas, "LogoIos", "Logo/ios"))
                .Set("logoAndorid", Make.Image(canvas, "LogoAndroid", "Logo/android"))
                .Set("NextScene", "SceneLoader");

            // QuariTo keeps its own object (DontDestroyOnLoad in its Awake) with the banner canvas under it.
            var root = Make.Object("QuariTo", null, typeof(StaticCoroutine));
            var banner = Make.Ui<QuariToCanvas>("BannerCanvas", root.transform);
            Image(banner, "SmallImageBack", "SmallImage", banner.ShowBig);
            Image(banner, "BigImageBack", "BigImage", banner.Click);
            banner.gameObject.SetActive(false);
            Make.Ui<QuariToInitializeCanvas>("BannerInit", root.transform).Set("quariToCanvas", banner);
            root.AddComponent<QuariTo>().Set("apiKey", "standin-key");
        }

        /// <summary>One layout of the banner: a back panel, the image (a button) and a close button.</summary>
        static void Image(QuariToCanvas banner, string back, string image, UnityEngine.Events.UnityAction click)
        {
            var panel = Make.Ui(back, banner.transform);
            banner.Set(back, panel).Set(image, Make.Button(panel.transform, image, null, click).GetComponent<UnityEngine.UI.Image>());
            Make.Button(panel.transform, "Close", "X", banner.Close);
        }
    }
}
