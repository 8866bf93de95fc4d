using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// A recipe: its name is the product item's name; craft_place names the station it needs, empty
/// for recipes crafted anywhere.
/// </summary>
[XmlType("recipe_template")]
public class RecipeTemplate
{
	[XmlAttribute("name")]
	public string recipe_name = string.Empty;

	/// <summary>Category, one of RecipeCollection.types for recipes shown in the craft tabs.</summary>
	[XmlAttribute("type")]
	public string type = string.Empty;

	[XmlAttribute("craft_place")]
	public string craft_place = string.Empty;

	/// <summary>Products made by one craft.</summary>
	[XmlAttribute("count")]
	public int product_item_count = 1;

	[XmlElement("ingredient")]
	public Ingredients[] ingredient = new Ingredients[0];

	/// <summary>The product item's icon, or null when the product is not an item.</summary>
	public Sprite GetIcon()
	{
		ItemTemplate item = ParseObjects.instance.items.GetTemplate(recipe_name);
		return item != null ? item.GetIcon() : null;
	}
}
