using UnityEngine;

namespace Survival.Timer
{
	/// <summary>
	/// Checks the game's real-time timers (daily rewards).
	/// </summary>
	public class TimerChecker : MonoBehaviour
	{
	}
}
