using UnityEngine;
using UnityEngine.UI;

namespace Survival.Interface.Game
{
	/// <summary>
	/// Base of the item slots: a toggle with an icon, a count text, a durability bar and an
	/// equipped mark. Count, bar and mark are optional; an unset toggle is found on the object.
	/// </summary>
	public class SlotTemplate : MonoBehaviour
	{
		public Toggle _thisToogle;
		public Image imgIcon;
		public Text textCount;
		public Slider sliderDurability;
		public GameObject imgEquiped;

		/// <summary>Shows the count, e.g. "5".</summary>
		public void SetCount(int count)
		{
			SetCount(true);
			if (textCount != null)
			{
				textCount.text = count.ToString();
			}
			SetDurabilityVisible(false);
		}

		/// <summary>Shows or hides the count text.</summary>
		public void SetCount(bool show)
		{
			if (textCount != null)
			{
				textCount.gameObject.SetActive(show);
			}
		}

		public void SetSprite(Sprite sprite)
		{
			imgIcon.sprite = sprite;
			imgIcon.enabled = true;
		}

		/// <summary>Shows the durability bar at value out of max, instead of the count.</summary>
		public void SetDurability(float value, float max)
		{
			SetCount(false);
			SetDurabilityVisible(true);
			if (sliderDurability != null)
			{
				sliderDurability.value = max > 0f ? value / max : 0f;
			}
		}

		public void SetIsEqiped(bool value)
		{
			if (imgEquiped != null)
			{
				imgEquiped.SetActive(value);
			}
		}

		public void SetToogleInteractable(bool value)
		{
			if (GetToggle() != null)
			{
				_thisToogle.interactable = value;
			}
		}

		public void SetToogleIsOn(bool value)
		{
			if (GetToggle() != null)
			{
				_thisToogle.isOn = value;
			}
		}

		/// <summary>Empties the slot: no icon, count, durability or mark.</summary>
		public virtual void HideIcon()
		{
			imgIcon.sprite = null;
			imgIcon.enabled = false;
			SetCount(false);
			SetDurabilityVisible(false);
			SetIsEqiped(false);
		}

		public virtual void Show()
		{
			gameObject.SetActive(true);
		}

		public virtual void Hide()
		{
			gameObject.SetActive(false);
		}

		private Toggle GetToggle()
		{
			if (_thisToogle == null)
			{
				_thisToogle = GetComponent<Toggle>();
			}
			return _thisToogle;
		}

		private void SetDurabilityVisible(bool value)
		{
			if (sliderDurability != null)
			{
				sliderDurability.gameObject.SetActive(value);
			}
		}
	}
}

namespace Survival.Interface.Game.Element
{
}
