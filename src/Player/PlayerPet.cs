using UnityEngine;

/// <summary>
/// The pet that is called into the world; id 0 means no pet is called.
/// </summary>
public class PlayerPet
{
	public int id;
	public NPCColorEnum color = NPCColorEnum.NORMAL;
	public PlayerPetType type = PlayerPetType.GUARD;
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public float HP;
	public bool isRiding;
	public NPCTemplate template;

	/// <summary>The pet kind's full HP; 0 without a pet.</summary>
	public float MAX_HP
	{
		get { return template != null ? template.stats.max_hp : 0f; }
	}

	/// <summary>
	/// Changes HP by value, kept between 0 and MAX_HP; at 0 the pet dies (EventTamePetDie starts
	/// its resurrection timer) and is dismissed.
	/// </summary>
	public void AddHP(float value)
	{
		if (id == 0)
		{
			return;
		}

		HP = Mathf.Clamp(HP + value, 0f, MAX_HP);
		if (template != null)
		{
			MyPlayer.instance.petCollection.SetHP(template.name, HP);
		}

		if (HP <= 0f)
		{
			Events.instance.Raise(new EventTamePetDie { Template = template });
			PetDie();
		}
	}

	/// <summary>
	/// Dismisses the called pet; its HP stays in the collection.
	/// </summary>
	public void PetDie()
	{
		id = 0;
		template = null;
		HP = 0f;
		isRiding = false;
		color = NPCColorEnum.NORMAL;
	}
}
