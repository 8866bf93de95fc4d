using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The contents of a chest or of a bag dropped in the world, by the box's unique id.
/// </summary>
[Serializable]
[XmlType("box")]
public class DropBox
{
	[XmlAttribute("id")]
	public int id;

	[XmlElement("position")]
	public SerializableVector3 position;

	[XmlElement("item")]
	public List<PlayerItemsTemplate> items = new List<PlayerItemsTemplate>();
}
