// The smaller UI scenes: "UI_Tutorial" (SceneTutorial and its controller, shown once play begins), "UI_Offer"
// (SceneOffer: reward panel, offer checker), "UI_News" (SceneNews) and "UI_RewardedChest", the last one loaded.
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Tutorial;
using UnityEngine;

namespace Example
{
    public static class SmallScenes
    {
        public static void Tutorial()
        {
            var canvas = Make.Canvas("Tutorial").transform;
            var controller = Make.Ui<TutorialController>("TutorialController", canvas);
            var glow = Make.Image(controller.transform, "Glow", "UI/glow").gameObject;
            glow.SetActive(false);
            controller.Set("glow", glow);
            controller.gameObject.SetActive(false);
            Make.Object<SceneTutorial>("SceneTutorial").Set("tutorialController", controller);
        }

        public static void Offer()
        {
            var canvas = Make.Canvas("Offer").transform;
            var reward = Make.Ui<RewardPanel>("RewardPanel", canvas);
            reward.Set("content", Make.Ui("Content", reward.transform));
            var checker = Make.Object<OfferChecker>("OfferChecker");
            checker.gameObject.SetActive(false);
            Make.Object<SceneOffer>("SceneOffer")
                .Set("RewardPanel", reward).Set("Checker", checker);
        }

        public static void News()
        {
            var canvas = Make.Canvas("News").transform;
            var news = Make.Ui<PanelNews>("PanelNews", canvas);
            news.Set("textNews", Make.Text(news.transform, "Text", "")).Set("notLookedIndicator", Make.Image(canvas, "NewsIndicator", "UI/dot").gameObject);
            news.gameObject.SetActive(false);
            Make.Object<SceneNews>("SceneNews").Set("NewsPanel", news);
        }

        public static void RewardedChest()
        {
            Make.Canvas("RewardedChest");
        }
    }
}
