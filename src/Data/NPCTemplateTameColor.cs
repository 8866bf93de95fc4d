using System.Xml.Serialization;

/// <summary>
/// A skin colour a tamed pet can be bought in.
/// </summary>
[XmlType("color")]
public class NPCTemplateTameColor
{
	[XmlAttribute("color")]
	public NPCColorEnum color;

	/// <summary>Gold price.</summary>
	[XmlAttribute("cost")]
	public int cost;

	/// <summary>Optional icon name of the skin swatch.</summary>
	[XmlAttribute("skin")]
	public string skin = string.Empty;
}
