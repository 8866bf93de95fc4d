using System;
using UnityEngine;

namespace Survival.Interface.Game
{
	public static class CanvasSwitcher
	{
		/// <summary>
		/// Brings the canvas up (its object active, the canvas enabled) and then runs onSwitched.
		/// </summary>
		public static void SwitchOnCanvas(Canvas canvas, Action onSwitched)
		{
			if (canvas != null)
			{
				canvas.gameObject.SetActive(true);
				canvas.enabled = true;
			}
			onSwitched();
		}
	}
}
