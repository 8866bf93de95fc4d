using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game
{
	/// <summary>
	/// The options screen: a toggle per tab (OptionTabs order) showing its group; at a crafting
	/// station the tab toggles give way to the station header.
	/// </summary>
	public class PanelOption : MonoBehaviour
	{
		public Toggle[] toggleGroup;
		public GameObject[] groups;
		public GameObject TogglesMenu;
		public PanelOptionPlaceHeader PlaceHeader;

		/// <summary>Sets the screen up once, when the UI scene starts.</summary>
		public void Init()
		{
			for (int i = 0; i < toggleGroup.Length; i++)
			{
				int index = i;
				toggleGroup[i].onValueChanged.AddListener(on =>
				{
					if (on)
					{
						ChangeToggle(index);
					}
				});
			}
			gameObject.SetActive(false);
		}

		/// <summary>Opens the screen on a tab.</summary>
		public void ShowGroup(OptionTabs tab)
		{
			gameObject.SetActive(true);
			ChangeToggle((int)tab);
		}

		/// <summary>Switches to the tab at index.</summary>
		public void ChangeToggle(int index)
		{
			for (int i = 0; i < toggleGroup.Length; i++)
			{
				toggleGroup[i].isOn = i == index;
			}
			for (int i = 0; i < groups.Length; i++)
			{
				groups[i].SetActive(i == index);
			}
		}

		public void Close()
		{
			gameObject.SetActive(false);
		}
	}
}
