using UnityEngine;

/// <summary>
/// The behaviour of a wild animal: it stands grazing until the player hits it, then fights back,
/// biting every NPC_ATTACK_DELAY seconds (data "default") while the player stays within reach;
/// the bite hurts when the test switch ATTACKED_PLAYER is on.
/// </summary>
public class NPCAnimalController : MonoBehaviour
{
	private const float REACH = 3f;

	public AnimalComponentManager componentManager;

	private AnimalAnimator _animator;
	private bool _fighting;
	private float _wait;

	private void OnEnable()
	{
		_animator = GetComponent<AnimalAnimator>();
		_fighting = false;
		_animator.SetIdle(0);
		_animator.UpdateAnimator();
	}

	/// <summary>The player hit it: it fights back.</summary>
	public void Attacked()
	{
		_fighting = true;
	}

	private void Update()
	{
		if (!_fighting)
		{
			return;
		}

		if (Vector3.Distance(transform.position, SceneIsland.instance.player.position) > REACH)
		{
			_fighting = false;
			_animator.SetIdle(0);
			_animator.UpdateAnimator();
			return;
		}

		_wait -= Time.deltaTime;
		if (_wait > 0f)
		{
			return;
		}
		_wait = DefaultCollection.LoadFromTextAsset("Data/default").NPC_ATTACK_DELAY;
		_animator.SetAttack();
		_animator.UpdateAnimator();
		if (ParseObjects.instance.test.ATTACKED_PLAYER)
		{
			MyPlayer.instance.AddHP(-ParseObjects.instance.npcs.GetTemplateById(GetComponent<AnimalObject>().typeId).stats.attack, true);
		}
	}
}
