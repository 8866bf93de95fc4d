/*
 * Offer scene root that sets its static Instance in Start. It listens for EventUILoaded to
 * activate the offer checker's object and initialize both the checker and the reward panel.
 */
using Survival.Interface.Game.Offer;
using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	public class SceneOffer : MonoBehaviour
	{
		public PanelOfferBuy PanelOffer;
		public RewardPanel RewardPanel;
		public OfferChecker Checker;
		public RewardItemInfo RewardItemInfo;

		private OfferInstaller _installer;

		public static SceneOffer Instance;

		private void Start()
		{
			Instance = this;
			// RewardPanel.Init runs here and again in every EventUILoaded handler call.
			RewardPanel.Init();
		}

		private void Awake()
		{
			OnEnable();
		}

		private void GetRef(EventUILoaded arg)
		{
			Checker.gameObject.SetActive(true);
			RewardPanel.Init();
			Checker.Init();
		}
		private void OnEnable()
		{
			Events.instance.AddListener<EventUILoaded>(GetRef);
		}

		private void OnDisable()
		{
			Events.instance.RemoveListener<EventUILoaded>(GetRef);
		}
	}
}
