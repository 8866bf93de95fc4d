// The smaller UI scenes: "UI_Tutorial" (SceneTutorial and its controller, shown once play begins), "UI_Offer"
// (SceneOffer: reward panel, the offer window and the offers, offer checker), "UI_News" (SceneNews) and
// "UI_RewardedChest" (the roulette and the rewarded-ad chest), the last one loaded.
using System.Collections.Generic;
using Survival.Interface.Game;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Holds the builders for the four small UI scenes. Each one makes a canvas, builds its panels
    /// inactive, and ends by creating its scene object with references to them.
    /// </summary>
    public static class SmallScenes
    {
        public static void Tutorial()
        {
            var canvas = Make.Canvas("Tutorial").transform;
            // The tutorial controller and its glow image both start inactive. SceneTutorial
            // receives the controller.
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
            // OK only deactivates the reward panel.
            Make.Button(reward.transform, "BtnOk", "OK", () => reward.gameObject.SetActive(false));
            // RewardItemInfo is a single inactive entry made directly on the canvas, not inside
            // the reward panel, and is handed to SceneOffer.
            var entry = Make.Ui<RewardItemInfo>("RewardItemInfo", canvas);
            entry.Set("imgIcon", Make.Image(entry.transform, "Icon")).Set("textCount", Make.Text(entry.transform, "Count", "")).gameObject.SetActive(false);
            var offer = Make.Ui<PanelOfferBuy>("PanelOffer", canvas);
            offer.Set("textName", Make.Text(offer.transform, "Name", ""));
            Make.Button(offer.transform, "BtnBuy", "Buy", offer.Buy);
            Make.Button(offer.transform, "BtnClose", "Close", () => offer.gameObject.SetActive(false));
            offer.gameObject.SetActive(false);
            // This button opens the offer panel through Show with an empty string.
            Make.Button(canvas, "BtnOffer", "Offer", () => offer.Show(string.Empty));
            // The offers on sale: a starter pack of a bow, arrows and gold that also ends the ads.
            var checker = Make.Object<OfferChecker>("OfferChecker").Set("Offers", new List<Offer> { new Offer
            {
                // The one offer has IsNoAds set. Its rewards are one Bow, 20 Arrow and 300 GOLD.
                Name = "offer_starter", IsNoAds = true,
                ValuableRewards = new OfferRewards
                {
                    Items = new[] { new ShopTemplateActionsItems("Bow", 1), new ShopTemplateActionsItems("Arrow", 20) },
                    Money = new[] { new ShopTemplateActionsMoney("gold", Currency.GOLD, 300) }
                }
            } });
            // The offer checker's object starts inactive.
            checker.gameObject.SetActive(false);
            Make.Object<SceneOffer>("SceneOffer")
                .Set("RewardPanel", reward).Set("Checker", checker).Set("PanelOffer", offer).Set("RewardItemInfo", entry);
        }

        public static void News()
        {
            var canvas = Make.Canvas("News").transform;
            var news = Make.Ui<PanelNews>("PanelNews", canvas);
            // The unread indicator is a child of the canvas, not the news panel, so it remains
            // visible while the panel is hidden.
            news.Set("textNews", Make.Text(news.transform, "Text", "")).Set("notLookedIndicator", Make.Image(canvas, "NewsIndicator", "UI/dot").gameObject);
            Make.Button(news.transform, "BtnClose", "Close", () => news.gameObject.SetActive(false));
            news.gameObject.SetActive(false);
            var scene = Make.Object<SceneNews>("SceneNews").Set("NewsPanel", news);
            // The News button first shows the panel and then calls SaveNews.
            Make.Button(canvas, "BtnNews", "News", () => news.gameObject.SetActive(true)).OnClick(scene.SaveNews);
        }

        /// <summary>The roulette: a page for gold (0) and one for sapphires (1), opened by the pet panel.</summary>
        public static void RewardedChest()
        {
            var canvas = Make.Canvas("RewardedChest").transform;
            var roulette = Make.Ui<PanelRoulette>("PanelRoulette", canvas);
            // Index 0 of roulettes is the gold page and index 1 the sapphire page.
            roulette.Set("roulettes", new[] { Make.Text(roulette.transform, "Gold", "Gold roulette").gameObject, Make.Text(roulette.transform, "Sapphire", "Sapphire roulette").gameObject });
            Make.Button(roulette.transform, "BtnClose", "Close", () => roulette.gameObject.SetActive(false));
            roulette.gameObject.SetActive(false);
            Make.Object<SceneRoulette>("SceneRoulette").Set("panelRoulette", roulette);

            // The rewarded-ad chest's button: "Watch" while an ad can be played, the wait counting down after one.
            var chest = Make.Object<SceneRewardedChest>("SceneRewardedChest");
            // The button's click goes to the chest's ShowAd.
            var button = Make.Button(canvas, "BtnRewardedAd", null, chest.ShowAd);
            var watch = Make.Text(button.transform, "Watch", "Watch an ad").gameObject;
            var time = Make.Text(button.transform, "Time", "");
            // AdsRewardBtn sits on the button itself. ItemForTimer holds the time text and
            // ItemForActive holds the "Watch" text.
            var ads = button.gameObject.AddComponent<AdsRewardBtn>().Set("btn", button).Set("imgIcon", button.GetComponent<Image>()).Set("textTime", time)
                .Set("ItemForTimer", new[] { time.gameObject }).Set("ItemForActive", new[] { watch });
            chest.Set("adsRewardBtn", ads);
        }
    }
}
