using System;
using System.Xml.Serialization;

/// <summary>
/// One stack in the player's inventory (or in a box): itemCount units of the item named
/// itemName, with the durability of its piece when it wears.
/// </summary>
[Serializable]
[XmlType("item")]
public class PlayerItemsTemplate
{
	/// <summary>Unique id of the stack in its inventory.</summary>
	[XmlAttribute("id")]
	public int itemObjectId;

	/// <summary>Template id: the ItemTemplate's name.</summary>
	[XmlAttribute("name")]
	public string itemName = string.Empty;

	[XmlAttribute("count")]
	public int itemCount;

	[XmlAttribute("durability")]
	public float itemDurability;

	[XmlAttribute("equipped")]
	public bool isEquipped;

	[NonSerialized]
	private ItemTemplate _itemInfo;

	/// <summary>
	/// The template, looked up by name on first use; null for an unknown name.
	/// </summary>
	[XmlIgnore]
	public ItemTemplate itemInfo
	{
		get
		{
			if (_itemInfo == null || _itemInfo.itemName != itemName)
			{
				_itemInfo = ParseObjects.instance.items.GetTemplate(itemName);
			}
			return _itemInfo;
		}
	}

	/// <summary>
	/// The template's description and stats, with this piece's durability left when it wears.
	/// </summary>
	public string GetInfoLocalization()
	{
		ItemTemplate info = itemInfo;
		if (info == null)
		{
			return string.Empty;
		}

		string s = info.GetDescriptionLocalization();
		if (info.is_for_equip)
		{
			s += "\n" + info.GetStatsLocalization();
			if (info.durability > 0)
			{
				s += Localization.GetText("#Durability") + " " + (int)itemDurability + " / " + (int)info.durability + "\n";
			}
		}
		return s;
	}
}
