using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// One item kind from Resources "Data/items". The item name is its template id: inventories,
/// recipes and shop entries refer to items by name.
/// </summary>
[XmlType("item_template")]
public class ItemTemplate
{
	[XmlAttribute("id")]
	public int itemId;

	[XmlAttribute("name")]
	public string itemName = string.Empty;

	[XmlAttribute("type")]
	public WeaponType type;

	[XmlAttribute("slot")]
	public EquipedSlot slot;

	[XmlAttribute("is_for_equip")]
	public bool is_for_equip;

	[XmlAttribute("max_stack")]
	public int max_stack = 1;

	/// <summary>Full durability of a new piece; 0 for items that do not wear.</summary>
	[XmlAttribute("durability")]
	public float durability;

	/// <summary>Icon name under Resources "icon/"; empty means the item name.</summary>
	[XmlAttribute("icon")]
	public string icon = string.Empty;

	/// <summary>Localization key of the description.</summary>
	[XmlAttribute("description")]
	public string description = string.Empty;

	[XmlAttribute("attack")]
	public float attack;

	[XmlAttribute("defense")]
	public float defense;

	/// <summary>Game seconds a building of this item stands once put up; 0 for good.</summary>
	[XmlAttribute("lifetime")]
	public float lifetime;

	/// <summary>HP restored when used (food, medicine).</summary>
	[XmlAttribute("hp")]
	public float hp;

	/// <summary>Food restored when eaten.</summary>
	[XmlAttribute("food")]
	public float food;

	public Sprite GetIcon()
	{
		return MyLoad.GetIcon(string.IsNullOrEmpty(icon) ? itemName : icon);
	}

	/// <summary>The item name is its own localization key.</summary>
	public string GetNameLocalization()
	{
		return Localization.GetText(itemName);
	}

	public string GetDescriptionLocalization()
	{
		return Localization.GetText(description);
	}

	/// <summary>
	/// One line per non-zero stat, e.g. "Attack 5\n".
	/// </summary>
	public string GetStatsLocalization()
	{
		string s = string.Empty;
		if (attack != 0)
		{
			s += Localization.GetText("#Stat_ATTACK") + " " + attack + "\n";
		}
		if (defense != 0)
		{
			s += Localization.GetText("#Stat_DEFENSE") + " " + defense + "\n";
		}
		if (hp != 0)
		{
			s += Localization.GetText("#Stat_HP") + " " + hp + "\n";
		}
		if (food != 0)
		{
			s += Localization.GetText("#Stat_FOOD") + " " + food + "\n";
		}
		return s;
	}

	/// <summary>
	/// The durability line; empty for items that do not wear.
	/// </summary>
	public string GetDurabilityLocalization()
	{
		if (durability <= 0)
		{
			return string.Empty;
		}
		return Localization.GetText("#Durability") + " " + durability + "\n";
	}

	/// <summary>
	/// Description, followed by stats and durability for equipment.
	/// </summary>
	public string GetInfoLocalization()
	{
		string s = GetDescriptionLocalization();
		if (is_for_equip)
		{
			s += "\n" + GetStatsLocalization() + GetDurabilityLocalization();
		}
		return s;
	}
}
