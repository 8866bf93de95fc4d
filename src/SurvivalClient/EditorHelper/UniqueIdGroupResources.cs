/*
 * Component that only stores an integer Type on its GameObject.
 */
using UnityEngine;

namespace SurvivalClient.EditorHelper
{
	public class UniqueIdGroupResources : MonoBehaviour
	{
		public int Type;
	}
}
