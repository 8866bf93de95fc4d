using UnityEngine;

namespace Survival.Items
{
	/// <summary>
	/// A pooled projectile (arrow), named after its item.
	/// </summary>
	public class Bullet : MonoBehaviour
	{
		/// <summary>
		/// Fires the projectile from the point, in the point's direction, for the item named.
		/// </summary>
		public void StartMove(Transform from, string itemName)
		{
			transform.position = from.position;
			transform.rotation = from.rotation;
			gameObject.SetActive(true);
			// FILL: fly forward, hit with Physics casts (MyPlayer.instance.Attack with the bow's
			// damage) and go back to the pool (PullObjects.Return).
		}
	}
}
