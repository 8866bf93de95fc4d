using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// A Vector3 that XmlSerializer writes as x, y, z attributes; converts to and from Vector3
/// implicitly.
/// </summary>
[Serializable]
public struct SerializableVector3
{
	[XmlAttribute("x")]
	public float x;

	[XmlAttribute("y")]
	public float y;

	[XmlAttribute("z")]
	public float z;

	public SerializableVector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static implicit operator Vector3(SerializableVector3 v)
	{
		return new Vector3(v.x, v.y, v.z);
	}

	public static implicit operator SerializableVector3(Vector3 v)
	{
		return new SerializableVector3(v.x, v.y, v.z);
	}
}
