using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// What the player owns of one pet kind, kept per npc name in PlayerPetCollection.pets.
/// </summary>
[Serializable]
[XmlType("tame_pet")]
public class TamePetsInfo
{
	[XmlAttribute("is_tame")]
	public bool isTame;

	/// <summary>Current HP; 0 or less means the pet is dead.</summary>
	[XmlAttribute("hp")]
	public float HP;

	[XmlElement("color")]
	public List<NPCColorEnum> colors = new List<NPCColorEnum>();
}
