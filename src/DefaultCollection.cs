/*
 * Holds a flat set of numeric tuning values read from an XML document whose root is "default" and
 * whose child elements are named exactly like the public fields. Loading goes from a Resources
 * text asset through LoadFromText into XmlSerializer, and an element absent from the document
 * leaves its field at 0.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[XmlType("default")]
public class DefaultCollection
{
	public float ArmorK;
	public float WeaponK;
	public float DEFAULT_HP;
	public float DEFAULT_FOOD;
	public float DEFAULT_OXYGEN;
    public float DEFAULT_ATTACK;
    public float DEFAULT_ATTACK_SPEED;
    public float DEFAULT_ATTACK_RANGE;
    public float DEFAULT_ATTACK_RANGE_WATER_KOEFF;
    public float DEFAULT_DEFENSE;
    public float RESOURCE_COLLECT_SPEED;
	public float NPC_ATTACK_DELAY;
	public float ADS_TIMER;
	public float ADS_TIMER_SHOW;
	public float SAVE_INTERVAL;
	public float SAVE_TRASH_INTERVAL;

	public DefaultCollection()
	{

	}

	public static DefaultCollection LoadFromTextAsset(string path)
	{
		// The path is relative to a Resources folder and is given without a file extension, as
		// Resources.Load expects.
		var ta = Resources.Load<TextAsset>(path);

		return LoadFromText(ta.text);
	}

	public static DefaultCollection LoadFromText(string text)
	{
		// The root name passed here must match the document's top element, or Deserialize throws
		// InvalidOperationException. Floats are read in XML format, so "1.5" parses the same under
		// any device culture.
		XmlSerializer deserializer = new XmlSerializer(typeof(DefaultCollection), new XmlRootAttribute("default"));
		return deserializer.Deserialize(new StringReader(text)) as DefaultCollection;
	}

    /// <summary>
    /// Builds one " NAME: value" line per listed field for logging.
    /// </summary>
    public override string ToString()
    {
		string s;
		s = "DefaultCollection: ";
        s += " ArmorK: " + ArmorK + "\n";
        s += " WeaponK: " + WeaponK + "\n";
		s += " DEFAULT_HP: " + DEFAULT_HP + "\n";
		s += " DEFAULT_FOOD: " + DEFAULT_FOOD + "\n";
		s += " DEFAULT_ATTACK: " + DEFAULT_ATTACK + "\n";
		s += " DEFAULT_ATTACK_SPEED: " + DEFAULT_ATTACK_SPEED + "\n";
		s += " DEFAULT_ATTACK_RANGE: " + DEFAULT_ATTACK_RANGE + "\n";
		s += " DEFAULT_DEFENSE: " + DEFAULT_DEFENSE + "\n";
		s += " RESOURCE_COLLECT_SPEED: " + RESOURCE_COLLECT_SPEED + "\n";
        s += " NPC_ATTACK_DELAY: " + NPC_ATTACK_DELAY + "\n";
        s += " ADS_TIMER: " + ADS_TIMER + "\n";
        s += " ADS_TIMER_SHOW: " + ADS_TIMER_SHOW + "\n";
		return s;
    }
}
