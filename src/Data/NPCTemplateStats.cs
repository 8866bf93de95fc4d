using System.Xml.Serialization;

/// <summary>
/// An animal kind's fighting stats.
/// </summary>
[XmlType("stats")]
public class NPCTemplateStats
{
	[XmlAttribute("max_hp")]
	public float max_hp;

	[XmlAttribute("attack")]
	public float attack;
}
