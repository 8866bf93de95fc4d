/*
 * Loads the scene templates from a Resources XML asset rooted at "scene_templates" and answers
 * name lookups over them. Each lookup is a linear scan in file order.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Survival;
using UnityEngine;

[XmlType("scene_templates")]
public class SceneCollection
{
	[XmlElement("scene_template")]
	public SceneTemplate[] Scenes = new SceneTemplate[0];

	public SceneCollection()
    {
    }

	public static SceneCollection LoadFromTextAsset(string path)
    {
		var ta = Resources.Load<TextAsset>(path);
		XmlSerializer deserializer = new XmlSerializer(typeof(SceneCollection), new XmlRootAttribute("scene_templates"));
		return deserializer.Deserialize(new StringReader(ta.text)) as SceneCollection;
    }

	public SceneTemplate GetScene(string SceneName)
    {
		// Returns the first template whose name compares equal, or null when none matches;
		// IsResource relies on that null.
		return Array.Find(Scenes, r => r.name.CompareTo(SceneName) == 0);
    }

	public bool IsResource(string SceneName)
    {
		return GetScene(SceneName) != null;
    }

    public override string ToString()
    {
		string s = string.Empty;
		foreach (var item in Scenes)
        {
			s = s + item.ToString() + "\n";
        }
		return s;
    }
}
