/// <summary>
/// The pets the player has tamed, by npc name, with their HP and bought colours.
/// </summary>
public class PlayerPetCollection
{
	public XmlSerializableDictionary<string, TamePetsInfo> pets = new XmlSerializableDictionary<string, TamePetsInfo>();

	public bool isTame(string name)
	{
		TamePetsInfo info;
		return name != null && pets.TryGetValue(name, out info) && info.isTame;
	}

	/// <summary>A tamed pet at 0 HP or less is dead until resurrected.</summary>
	public bool isDie(string name)
	{
		return isTame(name) && pets[name].HP <= 0f;
	}

	/// <summary>Current HP of a tamed pet; 0 when not tamed.</summary>
	public float GetHP(string name)
	{
		return isTame(name) ? pets[name].HP : 0f;
	}

	public bool isBuyColor(string name, NPCColorEnum color)
	{
		TamePetsInfo info;
		return name != null && pets.TryGetValue(name, out info) && info.colors.Contains(color);
	}

	/// <summary>
	/// Tames the pet at full HP, owning the normal colour and color.
	/// </summary>
	public void BuyPet(NPCTemplate npc, NPCColorEnum color)
	{
		TamePetsInfo info = GetOrAdd(npc.name);
		info.isTame = true;
		info.HP = npc.stats.max_hp;
		AddColor(info, NPCColorEnum.NORMAL);
		AddColor(info, color);
	}

	public void BuyColor(string name, NPCColorEnum color)
	{
		AddColor(GetOrAdd(name), color);
	}

	/// <summary>Brings a dead pet back at full HP.</summary>
	public void Resurrect(NPCTemplate npc)
	{
		if (npc == null || !isTame(npc.name))
		{
			return;
		}
		pets[npc.name].HP = npc.stats.max_hp;
	}

	/// <summary>
	/// Calls the tamed pet in the colour given into the world; the previous pet is dismissed.
	/// </summary>
	public void CallPet(string name, NPCColorEnum color)
	{
		if (!isTame(name) || isDie(name))
		{
			return;
		}

		PlayerPet pet = MyPlayer.instance.pet;
		if (pet.id != 0)
		{
			pet.PetDie();
		}

		NPCTemplate template = ParseObjects.instance.npcs.GetTemplateByName(name);
		pet.template = template;
		pet.id = template != null ? template.npc_id : 0;
		pet.color = color;
		pet.HP = pets[name].HP;
		pet.isRiding = false;
	}

	/// <summary>Keeps the pet's HP in step with the called pet.</summary>
	public void SetHP(string name, float hp)
	{
		TamePetsInfo info;
		if (pets.TryGetValue(name, out info))
		{
			info.HP = hp;
		}
	}

	private TamePetsInfo GetOrAdd(string name)
	{
		TamePetsInfo info;
		if (!pets.TryGetValue(name, out info))
		{
			info = new TamePetsInfo();
			pets.Add(name, info);
		}
		return info;
	}

	private static void AddColor(TamePetsInfo info, NPCColorEnum color)
	{
		if (!info.colors.Contains(color))
		{
			info.colors.Add(color);
		}
	}
}
