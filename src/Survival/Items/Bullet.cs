using UnityEngine;

namespace Survival.Items
{
	/// <summary>
	/// A pooled projectile (arrow), named after its item.
	/// </summary>
	public class Bullet : MonoBehaviour
	{
		public float speed = 30f;
		public float lifeTime = 5f;

		private string item;
		private float timer;

		/// <summary>
		/// Fires the projectile from the point, in the point's direction, for the item named.
		/// </summary>
		public void StartMove(Transform from, string itemName)
		{
			item = itemName;
			timer = lifeTime;
			transform.position = from.position;
			transform.rotation = from.rotation;
			gameObject.SetActive(true);
		}

		/// <summary>
		/// Flies forward; the first thing on this frame's path takes the player's attack, and the
		/// arrow goes back to the pool on a hit or when its time is up.
		/// </summary>
		private void Update()
		{
			float step = speed * Time.deltaTime;
			RaycastHit hit;
			if (Physics.Raycast(transform.position, transform.forward, out hit, step))
			{
				MyPlayer.instance.Attack(hit.transform, (int)MyPlayer.instance.stats.GetStatValue(StatEnum.ATTACK), item, string.Empty);
				PullObjects.Return(gameObject);
				return;
			}

			transform.position += transform.forward * step;
			timer -= Time.deltaTime;
			if (timer <= 0f)
			{
				PullObjects.Return(gameObject);
			}
		}
	}
}
