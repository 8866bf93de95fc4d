using UnityEngine;

/// <summary>
/// The behaviour of an animal as the player's pet: it walks after the player and stands once
/// near.
/// </summary>
public class PetController : MonoBehaviour
{
	private const float NEAR = 2f;
	private const float SPEED = 3f;

	public AnimalComponentManager componentManager;

	private void Update()
	{
		AnimalAnimator animator = GetComponent<AnimalAnimator>();
		Vector3 way = SceneIsland.instance.player.position - transform.position;
		way.y = 0f;
		bool walk = way.magnitude > NEAR;
		if (walk)
		{
			transform.rotation = Quaternion.LookRotation(way);
			transform.position += way.normalized * Mathf.Min(SPEED * Time.deltaTime, way.magnitude - NEAR);
		}

		if (walk != (animator.animState == AnimalAnimator.AnimState.WALK))
		{
			if (walk)
			{
				animator.SetWalk();
			}
			else
			{
				animator.SetIdle(0);
			}
			animator.UpdateAnimator();
		}
	}
}
