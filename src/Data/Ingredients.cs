using System.Xml.Serialization;

/// <summary>
/// One ingredient of a recipe: item_count units of the item named item_name per craft.
/// </summary>
[XmlType("ingredient")]
public class Ingredients
{
	[XmlAttribute("name")]
	public string item_name = string.Empty;

	[XmlAttribute("count")]
	public int item_count = 1;
}
