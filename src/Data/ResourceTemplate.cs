using System.Xml.Serialization;

/// <summary>
/// A gatherable world resource kind (tree, stone, bush) from Resources "Data/resources".
/// </summary>
[XmlType("resource_template")]
public class ResourceTemplate
{
	/// <summary>The type id that the resource objects in the world carry.</summary>
	[XmlAttribute("id")]
	public int id;

	[XmlAttribute("name")]
	public string name = string.Empty;

	/// <summary>Game seconds from despawn until the resource comes back.</summary>
	[XmlAttribute("respawn_time")]
	public float respawn_time;
}
