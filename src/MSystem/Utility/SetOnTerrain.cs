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
			// FILL: Physics.Raycast from target.position + Vector3.up * height down; move the
			// target to the hit point plus offset, rotated to the normal when alignToNormal.
		}
	}
}
