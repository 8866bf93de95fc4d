using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game
{
	/// <summary>
	/// The header naming the crafting station whose recipes are shown.
	/// </summary>
	public class PanelOptionPlaceHeader : MonoBehaviour
	{
		public Text textPlace;

		public void Show(string craftPlace)
		{
			textPlace.text = Localization.GetText(craftPlace);
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
