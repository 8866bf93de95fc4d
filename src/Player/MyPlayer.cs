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

	private MyPlayer()
	{
		SetDefaultStats();
	}

	/// <summary>
	/// Starting stats from Resources "Data/default" (full HP and food).
	/// </summary>
	private void SetDefaultStats()
	{
		if (Resources.Load<TextAsset>("Data/default") == null)
		{
			return;
		}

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
	/// </summary>
	public void AddHP(float value, bool isDamage)
	{
		float hp = Mathf.Clamp(stats.GetStatValue(StatEnum.HP) + value, 0f, stats.GetStatValue(StatEnum.MAX_HP));
		stats.SetStatValue(StatEnum.HP, hp);
		if (isDamage && value < 0f)
		{
			statistic.GetDamage -= value;
		}
		// FILL: at 0 HP the player dies (PanelDie, statistic.Deads++, items dropped).
	}

	/// <summary>
	/// Deals damage to the object hit (an animal or a resource) with the weapon and effect named.
	/// </summary>
	public void Attack(Transform target, int damage, string weapon, string effect)
	{
		// FILL: find the NPC or resource on target and apply damage; count kills in statistic.
	}

	#endregion

	#region Items

	/// <summary>
	/// Adds a stack to the inventory, filling partial stacks of the same item first; silent adds
	/// (loading) raise no events.
	/// </summary>
	public void AddItem(PlayerItemsTemplate item, bool silent)
	{
		// FILL: merge into stacks up to itemInfo.max_stack, new stacks get a unique itemObjectId,
		// raise EventItemUpdateCount{item, delta} unless silent.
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
	/// Takes count units of the named item, emptied stacks included.
	/// </summary>
	public void DeleteItem(string itemName, int count)
	{
		// FILL: take from the stacks of itemName (unequipped first), remove empty stacks
		// (EventItemDelete{item}) and raise EventItemUpdateCount{item, -taken} for the others.
	}

	/// <summary>Empties the inventory.</summary>
	public void DeleteItems()
	{
		// FILL: remove every stack, unequipping first, raising EventItemDelete for each.
	}

	/// <summary>Drops the whole inventory into a box at the player's position.</summary>
	public void DropAll()
	{
		// FILL: move every stack into a new DropBox in the world and empty the inventory.
	}

	/// <summary>
	/// Makes multiply crafts of the recipe: ingredients taken, products added.
	/// </summary>
	public void CraftItem(RecipeTemplate recipe, int multiply)
	{
		// FILL: when items.CheckCraft(recipe, multiply): DeleteItem each ingredient times
		// multiply, AddItem product_item_count * multiply of recipe_name, count statistic.CraftItem
		// and CreateDict.
	}

	/// <summary>
	/// Equips the stack in its slot, taking off what was there; animation picks the hand
	/// animation (EventItemEqip) rather than an instant change (EventItemEqipNoAniamtion).
	/// </summary>
	public void EquipItem(PlayerItemsTemplate item, bool animation)
	{
		// FILL: unequip the slot's current item (and the hands for a two-handed item), set
		// isEquipped, update attack/defense stats and raise the equip event.
	}

	/// <summary>Takes off the item in slot.</summary>
	public void UnEquipItem(EquipedSlot slot, bool animation)
	{
		// FILL: clear isEquipped of items.GetItemInSlot(slot), update stats, raise the equip event
		// with the unequipped item.
	}

	/// <summary>
	/// Uses a stack: food is eaten, medicine heals; one unit is taken.
	/// </summary>
	public void UseItem(PlayerItemsTemplate item)
	{
		// FILL: AddFood(itemInfo.food), AddHP(itemInfo.hp, false), DeleteItem(itemName, 1).
	}

	/// <summary>Wears the bow by one shot.</summary>
	public void UpdateDurabilityShoot()
	{
		// FILL: lower itemDurability of the equipped bow; a worn-out bow is deleted.
	}

	/// <summary>Starting items of a game with the tutorial.</summary>
	public void AddStartItemsTutorial()
	{
		// FILL: add the tutorial's starting items (list in the Resources data).
	}

	/// <summary>Starting items of a game without the tutorial.</summary>
	public void AddStartItemsNoTutorial()
	{
		// FILL: add the starting items of a game without tutorial (list in the Resources data).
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
