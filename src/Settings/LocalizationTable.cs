using System.Xml.Serialization;

/// <summary>
/// The XML form of a string table (Resources "Localization/&lt;Language&gt;").
/// </summary>
[XmlType("localization")]
public class LocalizationTable
{
	[XmlElement("text")]
	public LocalizationText[] Texts = new LocalizationText[0];
}
