using System;
using System.Xml.Serialization;

namespace Survival.Building
{
	/// <summary>
	/// A placed building as saved: its prefab name, kind, unique id and pose.
	/// </summary>
	[Serializable]
	[XmlType("building")]
	public class BuildingTemplate
	{
		[XmlAttribute("id")]
		public int uniqueId;

		/// <summary>Prefab (pool) name, which is also the building item's name.</summary>
		[XmlAttribute("name")]
		public string name = string.Empty;

		[XmlAttribute("type")]
		public int buildType;

		[XmlAttribute("hp")]
		public float hp;

		[XmlElement("position")]
		public SerializableVector3 position;

		[XmlElement("rotation")]
		public SerializableQuaternion rotation;
	}
}
