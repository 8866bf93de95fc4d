using System.Xml.Serialization;

/// <summary>
/// Taming terms: count units of item tame the animal, resurrect units revive the dead pet, which
/// also revives by itself ResTime seconds after dying.
/// </summary>
[XmlType("tame")]
public class NPCTemplateTame
{
	[XmlAttribute("item")]
	public string item = string.Empty;

	[XmlAttribute("count")]
	public int count;

	[XmlAttribute("resurrect")]
	public int resurrect;

	[XmlAttribute("res_time")]
	public float ResTime;

	[XmlAttribute("can_fly")]
	public bool can_fly;

	[XmlElement("color")]
	public NPCTemplateTameColor[] colors = new NPCTemplateTameColor[0];
}
