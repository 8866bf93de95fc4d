using UnityEngine;

namespace Survival.Interface.Game
{
	/// <summary>
	/// The "please wait" overlay of the store.
	/// </summary>
	public class PanelWaitLoading : MonoBehaviour
	{
	}
}
