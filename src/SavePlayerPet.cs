/*
 * Serializable copy of a pet's state, built from a PlayerPet and turned back into one by GetPet.
 */
using System;

[Serializable]
public class SavePlayerPet
{
	public int id = 1007;

	public NPCColorEnum color;
	public PlayerPetType type = PlayerPetType.GUARD;

    public SerializableVector3 position;
	public float HP;
	public bool isRiding;

	public SavePlayerPet() { }

	public SavePlayerPet(PlayerPet pet)
    {
		this.id = pet.id;
		this.HP = pet.HP;
		this.type = pet.type;
		this.position = pet.position;
		this.isRiding = pet.isRiding;

		this.color = pet.color;
	}

	/// <summary>
	/// Rotation is not saved, so restored pets face Quaternion.identity; the template is looked up
	/// by id only when id is non-zero, else left null.
	/// </summary>
	public PlayerPet GetPet()
    {
		return new PlayerPet
		{
			position = position,
			rotation = UnityEngine.Quaternion.identity,
			type = type,
			id = id,
			color = color,
			HP = this.HP,
			isRiding = isRiding,

			template = (id != 0) ? ParseObjects.instance.npcs.GetTemplateById(this.id) : null
		};
	}
}
