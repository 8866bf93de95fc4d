/*
 * Loads shop offers from a Resources XML asset rooted at "shop_templates" and filters them by
 * type, category, currency, name or contained item. The type-based queries, and the item lookups
 * built on them, drop offers flagged isIgnore unless the build is in debug mode. GetTemplatesFrom
 * and GetTemplate search every offer. Results follow file order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Товары в магазине
/// </summary>
[XmlType("shop_templates")]
public class ShopCollection 
{
	[XmlElement("shop_template")]
    public ShopTemplate[] Templates;

    public ShopCollection()
    {

    }

	public static ShopCollection LoadFromTextAsset(string path)
	{
		var ta = Resources.Load<TextAsset>(path);
		XmlSerializer deserializer = new XmlSerializer(typeof(ShopCollection), new XmlRootAttribute("shop_templates"));
		return deserializer.Deserialize(new StringReader(ta.text)) as ShopCollection;
	}
    
    public List<ShopTemplate> GetTemplatesType(ShopItemType type)
    {
        var res = new List<ShopTemplate>();
        foreach (var t in Templates)
        {
            if(t.type == type)
            {
                    // In debug builds ignored offers are returned as well.
                    if(BuildSettings.isDebug == false && t.isIgnore == true)
                    {
                        continue;
                    }
                    res.Add(t);
            }
        }
        return res;
    }

    public List<ShopTemplate> GetTemplatesType(ShopItemType type, ShopCategory category)
    {
        // Filters the list that is already filtered by type, so the isIgnore rule still applies.
        return GetTemplatesType(type).FindAll(r => r.Category.CompareTo(category) == 0);
    }

    public ShopTemplate[] GetTemplatesFrom(Currency currency)
    {
        return Array.FindAll(Templates, match => match.currency.CompareTo(currency) == 0);
    }

    public ShopTemplate GetTemplate(string name)
    {
        return Array.Find(Templates, item => item.name == name);
    }

    public ShopTemplate GetTemplateWithItem(string item_name)
    {
        // Only ITEM offers are searched. The first offer holding an add_item entry with the given
        // name wins, even if a later one also matches.
        var items = GetTemplatesType(ShopItemType.ITEM);
        int count = items.Count;

        for (int i = 0; i < count; i++)
        {
            int countItems = items[i].items.Length;
            for (int j = 0; j < countItems; j++)
            {
                if(items[i].items[j].name.CompareTo(item_name) == 0)
                {
                    return items[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// The first ITEM template that adds at least minCount of the item in one of its entries.
    /// </summary>
    public ShopTemplate GetTemplateWithItemCount(string item_name, int minCount)
    {
        var items = GetTemplatesType(ShopItemType.ITEM);
        int count = items.Count;

        for (int i = 0; i < count; i++)
        {
            int countItems = items[i].items.Length;
            for (int j = 0; j < countItems; j++)
            {
                // Example: if one offer adds 5 wood and a later one adds 20, a minCount of 10
                // skips the first and returns the second.
                if(items[i].items[j].name.CompareTo(item_name) == 0 && items[i].items[j].amount >= minCount)
                {
                    return items[i];
                }
            }
        }
        
        return null;
    }

    public bool HasItem(string item_name)
    {
        return GetTemplateWithItem(item_name) != null;
    }

    public void PrintArray()
    {
        // Logs the total count, then one line per offer with name, type, cost and icon.
        Debug.Log("ShopCollection Count:" + Templates.Length);
        foreach (var t in Templates)
        {
            string s = string.Empty;
            s += " name " + t.name;
            s += " type " + t.type;
            s += " cost " + t.cost;
			s += " icon " + t.properties.icon;
            Debug.Log(s);
        }
    }
}
