using UnityEngine;

/// <summary>
/// The player character's controller, on the spawned player prefab.
/// </summary>
public class UserControlPerson : MonoBehaviour
{
	public static UserControlPerson instance;

	public ThirdPersonCharacter m_Character;

	private float _playTime;

	public Vector3 position
	{
		get { return transform.position; }
		set { transform.position = value; }
	}

	public Quaternion rotation
	{
		get { return transform.rotation; }
	}

	private void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Binds the spawned player to the region scene, which then places it.
	/// </summary>
	public void Init(SceneIsland island)
	{
		island.player = transform;
		island.thirdPersonCharacter = m_Character;
	}

	/// <summary>
	/// Game time runs while the player plays, not in the menu: it is a save's play time and the
	/// clock of the despawn timers.
	/// </summary>
	private void Update()
	{
		if (MyPlayer.instance.inMenu)
		{
			return;
		}
		_playTime += Time.deltaTime;
		if (_playTime >= 1f)
		{
			MyPlayer.instance.statistic.time += (long)_playTime;
			_playTime -= (long)_playTime;
		}
	}
}
