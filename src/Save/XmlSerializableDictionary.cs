/*
 * Reads and writes the dictionary as item elements, each holding a key element and then a value
 * element, each made by an XmlSerializer built on every call with that root name. Reading stops at
 * the dictionary's end tag and consumes it, so the outer serializer carries on after it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// A Dictionary that XmlSerializer can write: each pair becomes
/// &lt;item&gt;&lt;key&gt;...&lt;/key&gt;&lt;value&gt;...&lt;/value&gt;&lt;/item&gt; inside the dictionary's element.
/// </summary>
[Serializable]
public class XmlSerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
{
	private const string ITEM = "item";
	private const string KEY = "key";
	private const string VALUE = "value";

	public XmlSchema GetSchema()
	{
		return null;
	}

	public void ReadXml(XmlReader reader)
	{
		XmlSerializer keySerializer = new XmlSerializer(typeof(TKey), new XmlRootAttribute(KEY));
		XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue), new XmlRootAttribute(VALUE));

		// An empty element has no end tag, so after Read there is nothing left to consume.
		bool wasEmpty = reader.IsEmptyElement;
		reader.Read();
		if (wasEmpty)
		{
			return;
		}

		reader.MoveToContent();
		while (reader.NodeType != XmlNodeType.EndElement && reader.NodeType != XmlNodeType.None)
		{
			// Text, comments and foreign elements are skipped whole instead of failing the read.
			if (reader.NodeType != XmlNodeType.Element || reader.LocalName != ITEM)
			{
				reader.Skip();
				reader.MoveToContent();
				continue;
			}

			bool itemEmpty = reader.IsEmptyElement;
			reader.ReadStartElement(ITEM);
			// An empty item adds no pair.
			if (itemEmpty)
			{
				reader.MoveToContent();
				continue;
			}
			reader.MoveToContent();

			TKey key = (TKey)keySerializer.Deserialize(reader);
			reader.MoveToContent();
			TValue value = (TValue)valueSerializer.Deserialize(reader);
			reader.MoveToContent();

			reader.ReadEndElement();
			reader.MoveToContent();

			// A duplicate key keeps the later value instead of throwing.
			this[key] = value;
		}
		reader.ReadEndElement();
	}

	public void WriteXml(XmlWriter writer)
	{
		XmlSerializer keySerializer = new XmlSerializer(typeof(TKey), new XmlRootAttribute(KEY));
		XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue), new XmlRootAttribute(VALUE));
		XmlSerializerNamespaces noNamespaces = new XmlSerializerNamespaces();
		// An empty prefix mapping keeps namespace declarations off each key and value.
		noNamespaces.Add(string.Empty, string.Empty);

		foreach (KeyValuePair<TKey, TValue> pair in this)
		{
			writer.WriteStartElement(ITEM);
			keySerializer.Serialize(writer, pair.Key, noNamespaces);
			valueSerializer.Serialize(writer, pair.Value, noNamespaces);
			writer.WriteEndElement();
		}
	}
}
