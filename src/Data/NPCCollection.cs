/*
 * Deserializes the animal list from an XML text asset in Resources, under the root element
 * npc_templates, and looks up kinds by numeric id or by name.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// All animal kinds: &lt;npc_templates&gt;&lt;npc_template ...&gt;...&lt;/npc_templates&gt;.
/// </summary>
[XmlType("npc_templates")]
public class NPCCollection
{
	[XmlElement("npc_template")]
	public List<NPCTemplate> NPCs = new List<NPCTemplate>();

	public static NPCCollection LoadFromTextAsset(string path)
	{
		TextAsset ta = Resources.Load<TextAsset>(path);
		XmlSerializer deserializer = new XmlSerializer(typeof(NPCCollection), new XmlRootAttribute("npc_templates"));
		return deserializer.Deserialize(new StringReader(ta.text)) as NPCCollection;
	}

	public NPCTemplate GetTemplateById(int id)
	{
		// A linear search that returns the first match in file order, or null.
		return NPCs.Find(n => n.npc_id == id);
	}

	public NPCTemplate GetTemplateByName(string name)
	{
		return NPCs.Find(n => n.name == name);
	}
}
