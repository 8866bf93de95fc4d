using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// A Quaternion that XmlSerializer writes as x, y, z, w attributes; converts to and from
/// Quaternion implicitly. The default value (all zero) reads back as the identity rotation.
/// </summary>
[Serializable]
public struct SerializableQuaternion
{
	[XmlAttribute("x")]
	public float x;

	[XmlAttribute("y")]
	public float y;

	[XmlAttribute("z")]
	public float z;

	[XmlAttribute("w")]
	public float w;

	public SerializableQuaternion(float x, float y, float z, float w)
	{
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	public static implicit operator Quaternion(SerializableQuaternion q)
	{
		if (q.x == 0 && q.y == 0 && q.z == 0 && q.w == 0)
		{
			return Quaternion.identity;
		}
		return new Quaternion(q.x, q.y, q.z, q.w);
	}

	public static implicit operator SerializableQuaternion(Quaternion q)
	{
		return new SerializableQuaternion(q.x, q.y, q.z, q.w);
	}
}
