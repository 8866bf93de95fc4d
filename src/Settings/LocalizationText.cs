using System.Xml.Serialization;

/// <summary>
/// One entry of a string table: &lt;text key="#Loading"&gt;Loading&lt;/text&gt;.
/// </summary>
[XmlType("text")]
public class LocalizationText
{
	[XmlAttribute("key")]
	public string key;

	[XmlText]
	public string value;
}
