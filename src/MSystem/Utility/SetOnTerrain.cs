using UnityEngine;

namespace MSystem.Utility
{
	public static class SetOnTerrain
	{
		/// <summary>
		/// Drops the object onto the ground below it: casts down from height above its position
		/// and puts it offset above the hit; alignToNormal tilts it to the ground.
		/// </summary>
		public static void Set(Transform target, float height, bool alignToNormal, float offset)
		{
			RaycastHit hit;
			if (!Physics.Raycast(target.position + Vector3.up * height, Vector3.down, out hit))
			{
				return;
			}

			target.position = hit.point + Vector3.up * offset;
			if (alignToNormal)
			{
				target.rotation = Quaternion.LookRotation(Vector3.Cross(target.right, hit.normal), hit.normal);
			}
		}
	}
}
