/*
 * Reads the item list from an XML text asset in Resources and finds templates by name;
 * ParseObjects loads it once from Data/items and caches it.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// All item templates: &lt;item_templates&gt;&lt;item_template .../&gt;...&lt;/item_templates&gt;.
/// </summary>
[XmlType("item_templates")]
public class ItemCollection
{
	[XmlElement("item_template")]
	public List<ItemTemplate> Items = new List<ItemTemplate>();

	public static ItemCollection LoadFromTextAsset(string path)
	{
		TextAsset ta = Resources.Load<TextAsset>(path);
		XmlSerializer deserializer = new XmlSerializer(typeof(ItemCollection), new XmlRootAttribute("item_templates"));
		return deserializer.Deserialize(new StringReader(ta.text)) as ItemCollection;
	}

	/// <summary>Null when no item has that name.</summary>
	public ItemTemplate GetTemplate(string name)
	{
		// The match is exact and case-sensitive; with duplicate names, the first in file order
		// wins.
		return Items.Find(t => t.itemName == name);
	}
}
