using System.Collections.Generic;

/// <summary>
/// The player's inventory: a list of stacks, some of them equipped in a slot.
/// </summary>
public class PlayerItemsColection
{
	public List<PlayerItemsTemplate> Items = new List<PlayerItemsTemplate>();

	/// <summary>
	/// A new stack of count units of the named item, at the template's full durability.
	/// </summary>
	public static PlayerItemsTemplate ItemFoSave(string itemName, int count)
	{
		PlayerItemsTemplate item = new PlayerItemsTemplate
		{
			itemName = itemName,
			itemCount = count
		};
		ItemTemplate info = item.itemInfo;
		if (info != null)
		{
			item.itemDurability = info.durability;
		}
		return item;
	}

	/// <summary>
	/// All units of the item named itemName in the inventory, over every stack.
	/// </summary>
	public int GetItemCountByTemplateId(string itemName)
	{
		int count = 0;
		foreach (PlayerItemsTemplate item in Items)
		{
			if (item.itemName == itemName)
			{
				count += item.itemCount;
			}
		}
		return count;
	}

	/// <summary>
	/// True when the inventory holds every ingredient of multiply crafts; false for no recipe.
	/// </summary>
	public bool CheckCraft(RecipeTemplate recipe, int multiply)
	{
		if (recipe == null || multiply < 1)
		{
			return false;
		}

		foreach (Ingredients ingredient in recipe.ingredient)
		{
			if (GetItemCountByTemplateId(ingredient.item_name) < ingredient.item_count * multiply)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>The item equipped in slot, or null.</summary>
	public PlayerItemsTemplate GetItemInSlot(EquipedSlot slot)
	{
		return Items.Find(i => i.isEquipped && i.itemInfo != null && i.itemInfo.slot == slot);
	}

	public bool GetItemInSlotEqiped(EquipedSlot slot)
	{
		return GetItemInSlot(slot) != null;
	}

	/// <summary>Every equippable stack that goes into slot, equipped or not.</summary>
	public List<PlayerItemsTemplate> GetItemsForSlot(EquipedSlot slot)
	{
		return Items.FindAll(i => i.itemInfo != null && i.itemInfo.is_for_equip && i.itemInfo.slot == slot);
	}

	/// <summary>The first stack of an item of that kind, or null.</summary>
	public PlayerItemsTemplate GetItemType(WeaponType type)
	{
		return Items.Find(i => i.itemInfo != null && i.itemInfo.type == type && i.itemCount > 0);
	}

	/// <summary>The equipped stack of the named item while it holds units, else the first one, or null.</summary>
	public PlayerItemsTemplate GetItemWithName(string itemName)
	{
		return Items.Find(i => i.itemName == itemName && i.itemCount > 0 && i.isEquipped) ?? Items.Find(i => i.itemName == itemName && i.itemCount > 0);
	}

	/// <summary>
	/// True while a bow (a weapon that needs ammunition) is equipped in a hand slot.
	/// </summary>
	public bool ShootingWeaponIsEqiped()
	{
		foreach (EquipedSlot slot in new[] { EquipedSlot.BothArm, EquipedSlot.RightArm, EquipedSlot.LeftArm })
		{
			PlayerItemsTemplate item = GetItemInSlot(slot);
			if (item != null && item.itemInfo.type == WeaponType.Bow)
			{
				return true;
			}
		}
		return false;
	}
}
