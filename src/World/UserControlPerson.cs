using UnityEngine;

/// <summary>
/// The player character's controller, on the spawned player prefab.
/// </summary>
public class UserControlPerson : MonoBehaviour
{
	public static UserControlPerson instance;

	public ThirdPersonCharacter m_Character;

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
		if (m_Character == null)
		{
			m_Character = GetComponent<ThirdPersonCharacter>();
		}
	}

	/// <summary>
	/// Binds the spawned player to the region scene, which then places it.
	/// </summary>
	public void Init(SceneIsland island)
	{
		instance = this;
		island.player = transform;
		island.thirdPersonCharacter = m_Character;
	}
}
