using System;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Interface.Game.Pet
{
	/// <summary>
	/// The countdown to a dead pet's revival.
	/// </summary>
	public class PanelPetResTimerPanel : MonoBehaviour
	{
		/// <summary>The menu's checker, bound by PetInstaller.</summary>
		[Inject]
		public PetTimerChecker timerChecker;
		public Text textTime;

		private NPCTemplate _npc;

		public void Show(NPCTemplate npc)
		{
			_npc = npc;
			gameObject.SetActive(true);
			UpdateTime();
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		/// <summary>Drops the shown pet's timer (revived by hand).</summary>
		public void DeleteTimer()
		{
			timerChecker.DeleteTimer(_npc.name);
		}

		private void Update()
		{
			UpdateTime();
		}

		private void UpdateTime()
		{
			if (_npc == null)
			{
				return;
			}
			TimeSpan left = timerChecker.LeftTime(_npc);
			if (left < TimeSpan.Zero)
			{
				left = TimeSpan.Zero;
			}
			textTime.text = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
		}
	}
}
