using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's state in the running game: inventory, stats, statistics, skills, tutorial,
/// difficulty, pets, despawned world objects and the bed. Created on first use, in the menu.
/// </summary>
public class MyPlayer
{
	private static MyPlayer _instance;

	public static MyPlayer instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MyPlayer();
			}
			return _instance;
		}
	}

	public PlayerItemsColection items = new PlayerItemsColection();
	public PlayerStats stats = new PlayerStats();
	public PlayerStatistic statistic = new PlayerStatistic();
	public PlayerSkills skills = new PlayerSkills();
	public PlayerBag bag = new PlayerBag();
	public Tutorial tutorial = new Tutorial();
	public GameDifficult difficult = new GameDifficult();

	public PlayerPet pet = new PlayerPet();
	public PlayerPetCollection petCollection = new PlayerPetCollection();

	public PlayerResources resources = new PlayerResources();
	public PlayerAnimals animals = new PlayerAnimals();
	public PlayerBuildings buildings = new PlayerBuildings();

	/// <summary>Where the player respawns; Vector3.zero means no bed.</summary>
	public Vector3 bedPosition;
	public string bedRegion = string.Empty;
	/// <summary>Position of the bed building that registered bedPosition.</summary>
	public Vector3 bedRegisterPosition;

	/// <summary>True while the main menu is showing rather than the game.</summary>
	public bool inMenu = true;

	/// <summary>Game seconds until a killed animal comes back.</summary>
	private const long ANIMAL_RESPAWN_TIME = 600;

	/// <summary>Damage taken so far by wounded animals, by unique id.</summary>
	private readonly Dictionary<int, float> _animalDamage = new Dictionary<int, float>();

	private MyPlayer()
	{
		SetDefaultStats();
	}

	/// <summary>
	/// Starting stats from Resources "Data/default" (full HP and food).
	/// </summary>
	public void SetDefaultStats()
	{
		DefaultCollection d = DefaultCollection.LoadFromTextAsset("Data/default");
		stats.SetStatValue(StatEnum.MAX_HP, d.DEFAULT_HP);
		stats.SetStatValue(StatEnum.HP, d.DEFAULT_HP);
		stats.SetStatValue(StatEnum.MAX_FOOD, d.DEFAULT_FOOD);
		stats.SetStatValue(StatEnum.FOOD, d.DEFAULT_FOOD);
		stats.SetStatValue(StatEnum.MAX_OXYGEN, d.DEFAULT_OXYGEN);
		stats.SetStatValue(StatEnum.OXYGEN, d.DEFAULT_OXYGEN);
		stats.SetStatValue(StatEnum.ATTACK, d.DEFAULT_ATTACK);
		stats.SetStatValue(StatEnum.ATTACK_SPEED, d.DEFAULT_ATTACK_SPEED);
		stats.SetStatValue(StatEnum.ATTACK_RANGE, d.DEFAULT_ATTACK_RANGE);
		stats.SetStatValue(StatEnum.DEFENSE, d.DEFAULT_DEFENSE);
	}

	#region Stats

	/// <summary>Changes food by value, kept between 0 and MAX_FOOD.</summary>
	public void AddFood(float value)
	{
		float food = Mathf.Clamp(stats.GetStatValue(StatEnum.FOOD) + value, 0f, stats.GetStatValue(StatEnum.MAX_FOOD));
		stats.SetStatValue(StatEnum.FOOD, food);
	}

	/// <summary>
	/// Changes HP by value, kept between 0 and MAX_HP; isDamage marks a hit taken from the world.
	/// At 0 the player dies: the death screen shows.
	/// </summary>
	public void AddHP(float value, bool isDamage)
	{
		float hp = Mathf.Clamp(stats.GetStatValue(StatEnum.HP) + value, 0f, stats.GetStatValue(StatEnum.MAX_HP));
		stats.SetStatValue(StatEnum.HP, hp);
		if (isDamage && value < 0f)
		{
			statistic.GetDamage -= value;
		}
		if (hp <= 0f)
		{
			SceneController.instance.panelDie.Show();
		}
	}

	/// <summary>
	/// A hit on target: a resource is used up (test switch ATTACKED_RESOURCE); a wild animal takes
	/// the damage and fights back, and a killed one is counted and leaves the world until
	/// ANIMAL_RESPAWN_TIME game seconds have passed (test switch ATTACKED_DINO).
	/// </summary>
	public void Attack(Transform target, int damage, string weapon, string effect)
	{
		ResourceObject resource = target != null ? target.GetComponent<ResourceObject>() : null;
		if (resource != null)
		{
			if (ParseObjects.instance.test.ATTACKED_RESOURCE)
			{
				UseUpResource(resource);
			}
			return;
		}

		AnimalObject animal = target != null ? target.GetComponent<AnimalObject>() : null;
		if (animal == null || animal.CompareTag("PlayerPet") || damage <= 0 || !ParseObjects.instance.test.ATTACKED_DINO)
		{
			return;
		}

		float taken;
		_animalDamage.TryGetValue(animal.uniqueId, out taken);
		taken += damage;
		NPCTemplate npc = ParseObjects.instance.npcs.GetTemplateById(animal.typeId);
		if (npc != null && taken < npc.stats.max_hp)
		{
			_animalDamage[animal.uniqueId] = taken;
			animal.GetComponent<NPCAnimalController>().Attacked();
			return;
		}

		_animalDamage.Remove(animal.uniqueId);
		statistic.Kills++;
		int kills;
		statistic.KillsDict.TryGetValue(animal.typeId, out kills);
		statistic.KillsDict[animal.typeId] = kills + 1;
		animals.despawned.Add(new ResourceDespawed(animal.uniqueId, statistic.time + ANIMAL_RESPAWN_TIME));
		Events.instance.Raise(new EventAnimalDespawn { objectUniqueId = animal.uniqueId });
	}

	/// <summary>
	/// The resource is gathered and leaves the world until its respawn time (data "resources")
	/// has passed.
	/// </summary>
	private void UseUpResource(ResourceObject resource)
	{
		ResourceTemplate template = ParseObjects.instance.resources.GetResource(resource.typeId);
		int gathered;
		statistic.ResourcesDict.TryGetValue(resource.typeId, out gathered);
		statistic.ResourcesDict[resource.typeId] = gathered + 1;
		resources.despawned.Add(new ResourceDespawed(resource.uniqueId, statistic.time + (long)(template != null ? template.respawn_time : 0f)));
		Events.instance.Raise(new EventResourceDespawn { objectUniqueId = resource.uniqueId });
	}

	#endregion

	#region Items

	/// <summary>
	/// Adds a stack to the inventory, filling partial stacks of the same item first; silent adds
	/// (loading) raise no events. The bag size is checked by the callers (CheckAddItem).
	/// </summary>
	public void AddItem(PlayerItemsTemplate item, bool silent)
	{
		ItemTemplate info = item != null ? item.itemInfo : null;
		if (info == null || item.itemCount <= 0)
		{
			return;
		}

		int maxStack = Mathf.Max(1, info.max_stack);
		int left = item.itemCount;
		PlayerItemsTemplate last = null;
		foreach (PlayerItemsTemplate stack in items.Items)
		{
			if (left > 0 && stack.itemName == item.itemName && stack.itemCount < maxStack)
			{
				int add = Mathf.Min(left, maxStack - stack.itemCount);
				stack.itemCount += add;
				left -= add;
				last = stack;
			}
		}
		while (left > 0)
		{
			last = new PlayerItemsTemplate
			{
				itemObjectId = NextItemObjectId(),
				itemName = item.itemName,
				itemCount = Mathf.Min(left, maxStack),
				itemDurability = item.itemDurability
			};
			left -= last.itemCount;
			items.Items.Add(last);
		}

		if (!silent)
		{
			Events.instance.Raise(new EventItemUpdateCount { item = last, delta = item.itemCount });
		}
	}

	/// <summary>
	/// True when count units of the named item fit in the bag (bag.size stacks).
	/// </summary>
	public bool CheckAddItem(string itemName, int count)
	{
		ItemTemplate info = ParseObjects.instance.items.GetTemplate(itemName);
		if (info == null)
		{
			return false;
		}

		int maxStack = Mathf.Max(1, info.max_stack);
		int space = 0;
		foreach (PlayerItemsTemplate stack in items.Items)
		{
			if (stack.itemName == itemName && stack.itemCount < maxStack)
			{
				space += maxStack - stack.itemCount;
			}
		}
		space += Mathf.Max(0, bag.size - items.Items.Count) * maxStack;
		return space >= count;
	}

	/// <summary>
	/// Takes count units of the named item, the equipped stack first (a shot takes its arrow from
	/// the quiver). A stack taken whole leaves the inventory with its itemCount unchanged
	/// (EventItemDelete); a partly taken one raises EventItemUpdateCount.
	/// </summary>
	public void DeleteItem(string itemName, int count)
	{
		foreach (bool equipped in new[] { true, false })
		{
			for (int i = items.Items.Count - 1; i >= 0 && count > 0; i--)
			{
				PlayerItemsTemplate stack = items.Items[i];
				if (stack.itemName != itemName || stack.isEquipped != equipped)
				{
					continue;
				}
				if (stack.itemCount <= count)
				{
					count -= stack.itemCount;
					RemoveStack(stack);
				}
				else
				{
					stack.itemCount -= count;
					Events.instance.Raise(new EventItemUpdateCount { item = stack, delta = -count });
					count = 0;
				}
			}
		}
	}

	/// <summary>Empties the inventory, taking off what is equipped.</summary>
	public void DeleteItems()
	{
		foreach (PlayerItemsTemplate stack in items.Items.ToArray())
		{
			RemoveStack(stack);
		}
	}

	/// <summary>
	/// Drops the whole inventory into a box on the ground where the player stands.
	/// </summary>
	public void DropAll()
	{
		if (items.Items.Count > 0)
		{
			SceneIsland.instance.saveManager.AddBox(new List<PlayerItemsTemplate>(items.Items), SceneIsland.instance.player.position);
		}
		DeleteItems();
	}

	/// <summary>
	/// Makes multiply crafts of the recipe: ingredients taken, products added.
	/// </summary>
	public void CraftItem(RecipeTemplate recipe, int multiply)
	{
		if (!items.CheckCraft(recipe, multiply))
		{
			return;
		}

		foreach (Ingredients ingredient in recipe.ingredient)
		{
			DeleteItem(ingredient.item_name, ingredient.item_count * multiply);
		}
		int made = recipe.product_item_count * multiply;
		AddItem(PlayerItemsColection.ItemFoSave(recipe.recipe_name, made), false);

		statistic.CraftItem += made;
		int crafted;
		statistic.CreateDict.TryGetValue(recipe.recipe_name, out crafted);
		statistic.CreateDict[recipe.recipe_name] = crafted + made;
	}

	/// <summary>
	/// Equips the stack in its slot, taking off what was there (both hands for a two-handed item,
	/// the two-handed item for one hand). animation picks the hand animation (EventItemEqip)
	/// rather than the quick change (EventQuickItemEqip); other slots change at once.
	/// </summary>
	public void EquipItem(PlayerItemsTemplate item, bool animation)
	{
		ItemTemplate info = item != null ? item.itemInfo : null;
		if (info == null || !info.is_for_equip || item.isEquipped || !items.Items.Contains(item))
		{
			return;
		}

		if (info.slot == EquipedSlot.BothArm)
		{
			// The hide animation puts away one item: with both hands full, the left one goes at once.
			PlayerItemsTemplate right = items.GetItemInSlot(EquipedSlot.RightArm);
			TakeOff(right, animation);
			TakeOff(items.GetItemInSlot(EquipedSlot.LeftArm), animation, right != null);
		}
		else if (info.slot == EquipedSlot.RightArm || info.slot == EquipedSlot.LeftArm)
		{
			TakeOff(items.GetItemInSlot(EquipedSlot.BothArm), animation);
		}
		TakeOff(items.GetItemInSlot(info.slot), animation);

		item.isEquipped = true;
		ChangeItemStats(info, 1f);
		RaiseEquip(item, animation);
	}

	/// <summary>
	/// Takes off the item in slot; an empty hand slot takes off the two-handed item.
	/// </summary>
	public void UnEquipItem(EquipedSlot slot, bool animation)
	{
		PlayerItemsTemplate item = items.GetItemInSlot(slot);
		if (item == null && (slot == EquipedSlot.RightArm || slot == EquipedSlot.LeftArm))
		{
			item = items.GetItemInSlot(EquipedSlot.BothArm);
		}
		TakeOff(item, animation);
	}

	/// <summary>
	/// Uses a stack: food is eaten, medicine heals; one unit is taken.
	/// </summary>
	public void UseItem(PlayerItemsTemplate item)
	{
		ItemTemplate info = item != null ? item.itemInfo : null;
		if (info == null || item.itemCount <= 0 || (info.food == 0f && info.hp == 0f))
		{
			return;
		}

		AddFood(info.food);
		AddHP(info.hp, false);
		DeleteItem(item.itemName, 1);
	}

	/// <summary>
	/// Wears the equipped bow by one shot (test switch DURABILITY_ITEM); a worn-out bow is gone.
	/// </summary>
	public void UpdateDurabilityShoot()
	{
		PlayerItemsTemplate bow = items.GetItemInSlot(EquipedSlot.BothArm);
		if (bow == null || bow.itemInfo.type != WeaponType.Bow || bow.itemInfo.durability <= 0f || !ParseObjects.instance.test.DURABILITY_ITEM)
		{
			return;
		}

		bow.itemDurability -= 1f;
		if (bow.itemDurability <= 0f)
		{
			RemoveStack(bow);
		}
	}

	/// <summary>Starting items of a game with the tutorial.</summary>
	public void AddStartItemsTutorial()
	{
		AddItem(PlayerItemsColection.ItemFoSave("Apple", 2), false);
	}

	/// <summary>Starting items of a game without the tutorial.</summary>
	public void AddStartItemsNoTutorial()
	{
		AddItem(PlayerItemsColection.ItemFoSave("Stone_Axe", 1), false);
		AddItem(PlayerItemsColection.ItemFoSave("Apple", 5), false);
		AddItem(PlayerItemsColection.ItemFoSave("Wood", 5), false);
	}

	private int NextItemObjectId()
	{
		int id = 0;
		foreach (PlayerItemsTemplate stack in items.Items)
		{
			id = Mathf.Max(id, stack.itemObjectId);
		}
		return id + 1;
	}

	/// <summary>Takes the stack out of the inventory, taking it off first when equipped.</summary>
	private void RemoveStack(PlayerItemsTemplate stack)
	{
		TakeOff(stack, false);
		items.Items.Remove(stack);
		Events.instance.Raise(new EventItemDelete { item = stack });
	}

	private void TakeOff(PlayerItemsTemplate item, bool animation, bool atOnce = false)
	{
		if (item == null || !item.isEquipped)
		{
			return;
		}
		item.isEquipped = false;
		ChangeItemStats(item.itemInfo, -1f);
		if (atOnce)
		{
			Events.instance.Raise(new EventItemEqipNoAniamtion { item = item });
			return;
		}
		RaiseEquip(item, animation);
	}

	private void ChangeItemStats(ItemTemplate info, float sign)
	{
		stats.SetStatValue(StatEnum.ATTACK, stats.GetStatValue(StatEnum.ATTACK) + sign * info.attack);
		stats.SetStatValue(StatEnum.DEFENSE, stats.GetStatValue(StatEnum.DEFENSE) + sign * info.defense);
	}

	/// <summary>
	/// EquipmentManager animates hand slots with EventItemEqip or EventQuickItemEqip; the
	/// quick event has no handler for the other slots, which always go through EventItemEqip.
	/// </summary>
	private static void RaiseEquip(PlayerItemsTemplate item, bool animation)
	{
		EquipedSlot slot = item.itemInfo.slot;
		bool hand = slot == EquipedSlot.RightArm || slot == EquipedSlot.LeftArm || slot == EquipedSlot.BothArm;
		if (hand && !animation)
		{
			Events.instance.Raise(new EventQuickItemEqip { item = item });
		}
		else
		{
			Events.instance.Raise(new EventItemEqip { item = item });
		}
	}

	#endregion

	/// <summary>The bed was destroyed: the player respawns at the spawn point again.</summary>
	public void DeleteBedPosition()
	{
		bedPosition = Vector3.zero;
		bedRegisterPosition = Vector3.zero;
		bedRegion = string.Empty;
	}
}
