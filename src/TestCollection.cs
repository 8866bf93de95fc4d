/*
 * Reads a set of boolean switches from a Resources XML asset rooted at "test", one element per
 * field with the same name; missing elements stay false.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[XmlType("test")]
public class TestCollection
{
    public bool ATTACKED_PLAYER;
	public bool ATTACKED_RESOURCE;
	public bool ATTACKED_DINO;
	public bool DAILY_REWARD;
	public bool DURABILITY_ITEM;
	public bool PLAYER_STATS;

	public TestCollection()
	{

	}

	public static TestCollection LoadFromTextAsset(string path)
	{
		var ta = Resources.Load<TextAsset>(path);
		XmlSerializer deserializer = new XmlSerializer(typeof(TestCollection), new XmlRootAttribute("test"));
		return deserializer.Deserialize(new StringReader(ta.text)) as TestCollection;
	}

    public override string ToString()
    {
		// Prints only the prefix, not the switch values.
		return "TestCollection: ";
    }
}
