using System;
using System.Xml.Serialization;

/// <summary>
/// A world object (resource, animal or building) that is gone until the game time reaches time.
/// </summary>
[Serializable]
[XmlType("despawned")]
public class ResourceDespawed
{
	/// <summary>Unique id of the world object.</summary>
	[XmlAttribute("id")]
	public int id;

	/// <summary>Game time (statistic time, seconds) at which the object comes back.</summary>
	[XmlAttribute("time")]
	public long time;

	public ResourceDespawed()
	{
	}

	public ResourceDespawed(int id, long time)
	{
		this.id = id;
		this.time = time;
	}
}
