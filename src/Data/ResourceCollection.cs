/*
 * Loads the resource kinds from an XML text asset and finds one by the type id that world objects
 * carry, returning null when none matches.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// All resource kinds: &lt;resource_templates&gt;&lt;resource_template .../&gt;...
/// </summary>
[XmlType("resource_templates")]
public class ResourceCollection
{
	[XmlElement("resource_template")]
	public List<ResourceTemplate> Resources = new List<ResourceTemplate>();

	public static ResourceCollection LoadFromTextAsset(string path)
	{
		// The name is fully qualified because, inside this class, Resources means the list field,
		// not Unity's class.
		TextAsset ta = UnityEngine.Resources.Load<TextAsset>(path);
		XmlSerializer deserializer = new XmlSerializer(typeof(ResourceCollection), new XmlRootAttribute("resource_templates"));
		return deserializer.Deserialize(new StringReader(ta.text)) as ResourceCollection;
	}

	/// <summary>Null for an unknown type id.</summary>
	public ResourceTemplate GetResource(int id)
	{
		return Resources.Find(r => r.id == id);
	}
}
