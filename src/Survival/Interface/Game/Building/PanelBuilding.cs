using UnityEngine;

namespace Survival.Interface.Game.Building
{
	/// <summary>
	/// The build mode's controls (place, rotate, cancel).
	/// </summary>
	public class PanelBuilding : MonoBehaviour
	{
	}
}
