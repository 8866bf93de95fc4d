/*
 * Lists gold or sapphire shop templates in a scroll content whose width is sized to the number of
 * items, and turns completed purchases into rewards. Show stores the type and calls SetChild,
 * which fills slots with ParseObjects templates, reusing clones from GetChild. It also sets
 * needUpdate so that Update resizes the content again on the next frame. BuyItem starts a
 * real-money purchase through MyIAP; Init must have run for the result to arrive here. The result
 * comes back as EventBuyItem. BuyItemListener resolves it first as a shop template and otherwise
 * as an offer, scales currency by any matching category bonus sale, passes everything through the
 * essence bonus check and shows the RewardPanel.
 */
using System.Collections.Generic;
using System.Linq;
using Survival.Incendent;
using Survival.Interface.Game.Offer;
using Survival.Interface.Game.Sales;
using UnityEngine;

namespace Survival.Interface.Game.Shop
{
    public class PanelShopGold : MonoBehaviour
    {
        public PanelWaitLoading panelLoading;
        public RectTransform panelContentRectTransform;
        public RectTransform panelTemplateRectTransform;
        public RewardPanel RewardPanel;
        public SalesPanelAddon SalesAddon;

        /// <summary>
        /// Pool of cloned slots. It only grows; unused slots are hidden rather than destroyed.
        /// </summary>
        List<PanelShopSlotTemplate> childObject = new List<PanelShopSlotTemplate>();
        List<ShopTemplate> selectItems = new List<ShopTemplate>();
        /// <summary>
        /// Set by Show and cleared by Update after it resizes the content once.
        /// </summary>
        bool needUpdate;
        ShopItemType selectType;


        //Показать закладку с покупкой
        public void Show(ShopItemType type)
        {
            selectType = type;
            gameObject.SetActive(true);
            needUpdate = true;
            SetChild();
            MyIAP.instance.UpdateIssuePurchase();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
            Resources.UnloadUnusedAssets();
        }

        public void Init()
        {
            Events.instance.AddListener<EventBuyItem>(BuyItemListener);
        }

        
        public void OnDisable()
        {
            foreach (PanelShopSlotTemplate slot in childObject)
            {
                slot.Hide();
            }
            selectItems.Clear();
            MApplication.fullMenu = true;
        }

        void OnDestroy()
        {
            Events.instance.RemoveListener<EventBuyItem>(BuyItemListener);
        }
        #region 回调

        bool TryGetTemplate(EventBuyItem arg, out ShopTemplate template)
        {
            template = ParseObjects.instance.shop.GetTemplate(arg.name);
            return template != null;
        }

        bool TryGetOffer(EventBuyItem arg, out Offer.Offer offer)
        {
            offer = OfferChecker.Instance.GetOffer(arg.name);
            return offer != null;
        }

        bool CheckBonus(ShopCategory cat, out CategoryBonusSaleParams pars)
        {
            CategoryBonusSale bonusSale;
            // A bonus applies only when CastHelper.Cast yields a CategoryBonusSale. The first
            // CategoriesSale entry whose SaleCategory matches cat is used.
            if (CastHelper.Cast(SalesChecker.Instance.CurrentSale.ActiveSale, out bonusSale))
            {
                List<CategoryBonusSaleParams> categories =
                    bonusSale.CategoriesSale
                             .Where(q => (q.SaleCategory == cat))
                             .ToList();

                if (categories.Any())
                {
                    pars = categories[0];
                    return true;
                }
            }

            pars = null;
            return false;
        }

        //Обработка события для кнопок покупки
        void BuyItemListener(EventBuyItem arg)
        {
            ShopTemplate template;
            Offer.Offer offer;

            if (TryGetTemplate(arg, out template))
            {
                if (template.isNoAds)
                    Balance.noAds = true;

                Analytics.BuyInapp(template.name);
                Analytics.AppsFlyerLogPurchases(MyIAP.instance.GetInfo(template.name), "Shop", template.name);

                // Builds new money entries so the bonus scaling below changes these copies, not
                // the template's own amounts.
                List<ShopTemplateActionsMoney> money = template.money.Select(m => new ShopTemplateActionsMoney(m.name, m.currency, m.amount, m.Bonus)).ToList();

                foreach (ShopTemplateActionsMoney m in money)
                {
                    CategoryBonusSaleParams p;

                    if (m.currency == Currency.GOLD && CheckBonus(ShopCategory.GOLD, out p))
                    {
                        // Scales the amount and floors it. For example, 99 with coefficient 1.25
                        // gives 123.75, floored to 123.
                        m.amount = Mathf.FloorToInt(m.amount * p.SaleQuantityCoef);
                    }

                    if (m.currency == Currency.SAPPHIRE && CheckBonus(ShopCategory.SAPPHIRE, out p))
                    {
                        m.amount = Mathf.FloorToInt(m.amount * p.SaleQuantityCoef);
                    }
                }

                // The rewards shown are the ones returned by the essence bonus check, not the raw
                // template lists.
                ShopTemplate shop = EssencesBonusManager.Instance.CheckForBonus(template.items, money.ToArray(), template.pet, EssenceSourceEnum.shop);
                RewardPanel.Instance.Show(shop.items, shop.money, shop.pet, Currency.REAL,
                                          new ActionEntityWhereFromShop() {Name = "Shop"});

            }
            else if (TryGetOffer(arg, out offer))
            {
                Analytics.BuyOffer(offer.Name);
                Analytics.OfferStatistic("Inapp", offer.Name);

                Analytics.AppsFlyerLogPurchases(MyIAP.instance.GetInfo(offer.Name), "Offer", offer.Name);

                ShopTemplateActionsItems[] items;
                ShopTemplateActionsMoney[] money;
                ShopTemplateActionsPet[] pet;

                // An offer without a card grants its ValuableRewards. An offer with a card gets
                // its items, money and pet filled in by CheckCard.
                if (offer.Card == null)
                {
                    items = offer.ValuableRewards.Items;
                    money = offer.ValuableRewards.Money;
                    pet = offer.ValuableRewards.Pet;
                }
                else
                {
                    OfferChecker.Instance.CheckCard(offer, 0, out items, out money, out pet);
                }

                ShopTemplate shopOffer = EssencesBonusManager.Instance.CheckForBonus(items, money, pet, EssenceSourceEnum.offers);
                RewardPanel.Instance.Show(shopOffer.items, shopOffer.money, shopOffer.pet, Currency.REAL, 
                                          new ActionEntityWhereFromShop() { Name = "Shop" });

                if (offer.IsNoAds)
                    Balance.noAds = true;

                WorldEvents.EventOfferBuy();
                PanelOfferBuy.Instance.UpdateBuyOffer();
            }

            // Runs for every purchase event, including names that match neither a template nor an
            // offer.
            GPGSLogin.BuyItem++;
            WorldEvents.BuyItemEnd();
        }

        //Обновление контента . т.е работы кнопок 

        #endregion

        public void UpdateContent()
        {
            // The content width is the first slot's width times the item count; 6 items of width
            // 200 give 1200. GetChild(0) clones a slot if none exists yet. The height is kept.
            RectTransform slotRectTransform = GetChild(0).GetComponent<RectTransform>();

            panelContentRectTransform.sizeDelta = new Vector2(slotRectTransform.sizeDelta.x * selectItems.Count, panelContentRectTransform.sizeDelta.y);
        }

        void SetChild()
        {
            selectItems = ParseObjects.instance.shop.GetTemplatesType(selectType);

            int count = selectItems.Count;

            // Resizes before the slots are filled, and Update resizes once more on the next frame.
            UpdateContent();
            for (int i = 0; i < count; i++)
            {
                GetChild(i).SetTemplate(selectItems[i]);
            }
            // Pooled slots beyond the current item count are hidden.
            for (int i = count; i < childObject.Count; i++)
            {
                GetChild(i).Hide();
            }
        }

        public void BuyItem(ShopTemplate template)
        {
            MyIAP.SetPlace("Shop");
            MyIAP.instance.Buy(template.name);
        }
        //Предметы формы
        PanelShopSlotTemplate GetChild(int i)
        {
            // Clones the template until index i exists. Each clone is named by its index.
            while (i >= childObject.Count)
            {

                var clone = Instantiate(panelTemplateRectTransform.gameObject);
                RectTransform cloneRectTransform = clone.GetComponent<RectTransform>();
                clone.SetActive(true);
                clone.name = "Item_" + i;
                cloneRectTransform.SetParent(panelContentRectTransform);

                // SetParent keeps world scale by default, so the local scale is reset to get the
                // template's size inside the content.
                clone.transform.localScale = Vector3.one;
                childObject.Add(clone.GetComponent<PanelShopSlotTemplate>());
            }

            return childObject[i];
        }

        //只在ui显示后更新
        void Update()
        {
            // Does work only on the first frame after Show.
            if (!needUpdate)
                return;

            needUpdate = false;
            UpdateContent();
        }


    }
}
