using System;
using UnityEngine;

namespace Survival.Interface.Game
{
	public static class CanvasSwitcher
	{
		/// <summary>
		/// Brings the canvas up and then runs onSwitched.
		/// </summary>
		public static void SwitchOnCanvas(Canvas canvas, Action onSwitched)
		{
			if (canvas != null)
			{
				canvas.gameObject.SetActive(true);
			}
			// FILL: hide the canvas that was in front while this one shows.
			if (onSwitched != null)
			{
				onSwitched();
			}
		}
	}
}
