/*
 * Describes a scene template and the extra scenes attached to it, mapped from XML attributes. Each
 * additional scene's quality levels arrive as a comma-separated string, and ConvertQualityLevels
 * must turn it into the int array before ContainQualityLevel can see them.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

[XmlType("scene_template")]
public class SceneTemplate
{
	[XmlAttribute("name")]
	public string name = string.Empty;
	[XmlAttribute("use_weather")]
	public bool useWeather = false;
	[XmlAttribute("use_pet")]
	public bool usePet = true;
	[XmlElement("additional_scene")]
	public AdditionalScene[] additional_scene = new AdditionalScene[0];

    public SceneTemplate()
    {
    }
}

[XmlType("additional_scene")]
public class AdditionalScene
{
	[XmlAttribute("name")]
	public string name = "";

	[XmlAttribute("quality_levels_string")]
	public string quality_levels_string = string.Empty;

	public int[] quality_levels = new int[0];

	public AdditionalScene()
    {
    }

	public void ConvertQualityLevels()
    {
		// For "0,2,5" this yields [0, 2, 5]; an empty or non-numeric piece makes int.Parse throw
		// FormatException.
		string[] ql = quality_levels_string.Split(',');
		quality_levels = new int[ql.Length];
		for (int i = 0; i < ql.Length; i++)
		{
			quality_levels[i] = int.Parse(ql[i]);
		}
	}

	public bool ContainQualityLevel(int level)
    {
        for (int i = 0; i < quality_levels.Length; i++)
        {
			if (quality_levels[i] == level)
				return true;
        }
		return false;
    }
}
