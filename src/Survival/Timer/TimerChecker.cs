using UnityEngine;

namespace Survival.Timer
{
	/// <summary>
	/// The real-time timer checker that the main menu keeps a reference to.
	/// </summary>
	public class TimerChecker : MonoBehaviour
	{
	}
}
