using UnityEngine;

/// <summary>
/// The player's automatic target selection: the nearest wild animal or resource within the
/// player's attack range.
/// </summary>
public class PlayerAutoTarget : MonoBehaviour
{
	/// <summary>The target in reach, or null.</summary>
	public Transform GetTarget()
	{
		Vector3 player = SceneIsland.instance.player.position;
		float best = MyPlayer.instance.stats.GetStatValue(StatEnum.ATTACK_RANGE);
		Transform target = null;
		foreach (UniqueObject o in FindObjectsOfType<UniqueObject>())
		{
			float distance = Vector3.Distance(o.transform.position, player);
			if (!o.CompareTag("PlayerPet") && distance <= best)
			{
				best = distance;
				target = o.transform;
			}
		}
		return target;
	}
}
