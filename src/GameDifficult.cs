/*
 * Serialized to XML as a "difficult" element with a "difficult" attribute.
 */
using System.Xml.Serialization;
using System;
using UnityEngine;

[Serializable]
[XmlType("difficult")]
public class GameDifficult
{
    [XmlAttribute("difficult")]
    public Difficult difficult;
}
