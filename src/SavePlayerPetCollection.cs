/*
 * Serializable holder for the tamed-pet dictionary keyed by string, passed between
 * PlayerPetCollection and save data by assigning the dictionary field itself.
 */
using System;
using System.Xml.Serialization;

[Serializable]
[XmlType("pets")]
public class SavePlayerPetCollection
{
    /// <summary>
    /// The dictionary is written under the XML element name kills_dict.
    /// </summary>
    [XmlElement("kills_dict")]
    public XmlSerializableDictionary<string, TamePetsInfo> pets = new XmlSerializableDictionary<string, TamePetsInfo>();

	public SavePlayerPetCollection() { }

    public SavePlayerPetCollection(PlayerPetCollection collection)
    {
        this.pets = collection.pets;
	}

	public SavePlayerPetCollection(XmlSerializableDictionary<string, TamePetsInfo> collection)
	{
		this.pets = collection;
	}

    public PlayerPetCollection GetCollection()
    {
		PlayerPetCollection petCollection = new PlayerPetCollection();
		petCollection.pets = this.pets;
		return petCollection;
	}
}
