using UnityEngine;

namespace Survival.Interface.Game.Offer
{
	/// <summary>
	/// The template entry of the reward panel: one granted reward.
	/// </summary>
	public class RewardItemInfo : MonoBehaviour
	{
	}
}
