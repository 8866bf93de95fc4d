using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// An animal kind from Resources "Data/npcs". Animals that can become pets have a tame element.
/// </summary>
[XmlType("npc_template")]
public class NPCTemplate
{
	[XmlAttribute("id")]
	public int npc_id;

	[XmlAttribute("name")]
	public string name = string.Empty;

	/// <summary>Icon name under Resources "icon/"; empty means the npc name.</summary>
	[XmlAttribute("icon")]
	public string icon = string.Empty;

	[XmlAttribute("take")]
	public NPCTakeEnum take;

	[XmlElement("stats")]
	public NPCTemplateStats stats = new NPCTemplateStats();

	/// <summary>Null for animals that cannot be tamed.</summary>
	[XmlElement("tame")]
	public NPCTemplateTame tame;

	public Sprite GetIcon()
	{
		return MyLoad.GetIcon(string.IsNullOrEmpty(icon) ? name : icon);
	}

	/// <summary>The npc name is its own localization key.</summary>
	public string GetNameLocalization()
	{
		return Localization.GetText(name);
	}

	/// <summary>Gold price of a colour; 0 when the colour is not offered.</summary>
	public int GetColorCost(NPCColorEnum color)
	{
		NPCTemplateTameColor c = GetColor(color);
		return c != null ? c.cost : 0;
	}

	/// <summary>
	/// The skin swatch of a colour, Resources "icon/&lt;name&gt;_&lt;COLOR&gt;" unless the colour names its
	/// own skin.
	/// </summary>
	public Sprite GetColorSkin(NPCColorEnum color)
	{
		NPCTemplateTameColor c = GetColor(color);
		if (c != null && !string.IsNullOrEmpty(c.skin))
		{
			return MyLoad.GetIcon(c.skin);
		}
		return MyLoad.GetIcon(name + "_" + color);
	}

	private NPCTemplateTameColor GetColor(NPCColorEnum color)
	{
		if (tame == null || tame.colors == null)
		{
			return null;
		}
		return Array.Find(tame.colors, c => c.color == color);
	}
}
