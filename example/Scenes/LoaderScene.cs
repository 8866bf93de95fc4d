// "SceneLoader": the progress bar that loads the region, and the loading overlay kept through every load.
using UnityEngine;

namespace Example
{
    public static class LoaderScene
    {
        public static void Build()
        {
            var canvas = Make.Canvas("Canvas").transform;
            Make.Ui<SceneLoader>("SceneLoader", canvas)
                .Set("textLoading", Make.Text(canvas, "TextLoading", ""))
                .Set("Slider", Make.Image(canvas, "Progress", "UI/progress"))
                .Set("loader", Make.Image(canvas, "Loader", "UI/loader"))
                .Set("NextScene", "Island_1");

            // SceneLoading keeps its root (DontDestroyOnLoad in its Awake); its overlay covers region changes.
            var root = Make.Object("SceneLoading");
            var overlay = Make.Ui("Overlay", root.transform, typeof(Canvas));
            Make.Text(overlay.transform, "Text", "...");
            root.AddComponent<SceneLoading>()
                .Set("sceneLoading", overlay)
                .Set("loader", Make.Image(overlay.transform, "Loader", "UI/loader"));
        }
    }
}
