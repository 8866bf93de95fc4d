using UnityEngine;

namespace Survival.Building
{
	/// <summary>
	/// A building standing in the world.
	/// </summary>
	public class BuildBlock : MonoBehaviour
	{
		public int uniqueId;
		public int buildType;

		public Vector3 GetPosition()
		{
			return transform.position;
		}
	}
}
