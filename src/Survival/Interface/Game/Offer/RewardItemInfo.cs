using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The template entry of the reward panel: one granted reward's icon and amount.
	/// </summary>
	public class RewardItemInfo : MonoBehaviour
	{
		public Image imgIcon;
		public Text textCount;

		public void Set(Sprite icon, int count)
		{
			imgIcon.sprite = icon;
			textCount.text = count.ToString();
			gameObject.SetActive(true);
		}
	}
}
