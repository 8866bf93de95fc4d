/*
 * Describes one shop offer read from XML: its price and flags, plus the item, money and pet grants
 * it gives. Display methods branch on the number of add_item entries. An offer with exactly one
 * item takes its icon, name, count and description from that item's ItemTemplate, while other
 * offers use the properties element. The action classes share a name, an interval number and an
 * optional weight. They read numeric attributes through string proxy properties, so an absent
 * attribute stays null.
 */
using System;
using System.Globalization;
using Survival.Data;
using Survival.Items;
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

[XmlType("shop_template")]
public class ShopTemplate
{
    [XmlAttribute("name")]
    public string name = string.Empty;

    [XmlAttribute("category")]
    public ShopCategory Category;

    [XmlAttribute("type")]
    public ShopItemType type;

    [XmlAttribute("currency")]
    public Currency currency;

    [XmlAttribute("cost")]
    public float cost;

    /// <summary>
    /// ShopCollection's type queries skip offers with this flag outside debug builds.
    /// </summary>
    [XmlAttribute("isIgnore")]
    public bool isIgnore = false;
    /// <summary>
    /// CanAddInOfferList reads this flag together with Balance.showAds.
    /// </summary>
    [XmlAttribute("isnoads")]
    public bool isNoAds = false;
    
    [XmlAttribute("ribbon")]
    public ShopRibbon ribbon;

    /// <summary>
    /// items team
    /// </summary>
    [XmlElement("add_item")]
    public ShopTemplateActionsItems[] items = new ShopTemplateActionsItems[0];

    /// <summary>
    /// money team
    /// </summary>
    [XmlElement("add_money")]
    public ShopTemplateActionsMoney[] money = new ShopTemplateActionsMoney[0];

    [XmlElement("add_pet")]
    public ShopTemplateActionsPet[] pet = new ShopTemplateActionsPet[0];
    
    /// <summary>
    /// непосредственно сама вещь
    /// </summary>
    public ShopTemplateProperties properties;

    public ShopTemplate()
    {
    }

    public Sprite GetShopIcon()
    {
        // The icon value is appended to "UI/Shop/" before MyLoad.sprite resolves it; for example,
        // "Packs/Big" becomes "UI/Shop/Packs/Big".
        return MyLoad.sprite("UI/Shop/" + properties.icon);
    }

    public Sprite GetIcon()
    {
        // A single-item offer shows the item's own icon, and returns null when no template exists
        // for that item name.
        if (items.Length == 1)
        {
            ItemTemplate tmpInfoItem = ParseObjects.instance.items.GetTemplate(items[0].name);
            if (tmpInfoItem == null) return null;

            return tmpInfoItem.GetIcon();
        }
        else
        {
            return MyLoad.GetIcon(this.properties.icon);
        }
    }

    public string GetName()
    {
        if (items.Length == 1)
        {
            ItemTemplate tmpInfoItem = ParseObjects.instance.items.GetTemplate(items[0].name);

            if (tmpInfoItem == null) return null;

            return tmpInfoItem.GetNameLocalization();
        }
        else
        {
            // Offers with several items treat properties.name as a localization key.
            return Localization.GetText(properties.name);
        }
    }

    public string GetNameNotLocalization()
    {
        if (items.Length == 1)
        {
            ItemTemplate tmpInfoItem = ParseObjects.instance.items.GetTemplate(items[0].name);
            if (tmpInfoItem == null) return null;

            return tmpInfoItem.itemName;
        }
        else
        {
            // Returns the raw item name or properties.name, without localization.
            return properties.name;
        }
    }

    public string GetDescription()
    {
        if (items.Length == 1)
        {
            ItemTemplate tmpInfoItem = ParseObjects.instance.items.GetTemplate(items[0].name);
            if (tmpInfoItem == null) return null;

            return tmpInfoItem.GetDescriptionLocalization();
        }
        else
        {
            return Localization.GetText(properties.description);
        }
    }

    public string GetItemDescription()
    {
        if (items.Length == 1)
        {
            ItemTemplate tmpInfoItem = ParseObjects.instance.items.GetTemplate(items[0].name);
            
            // Equippable items show their stats followed by durability text instead of the plain
            // description.
            if (tmpInfoItem.is_for_equip == true)
            {
                string description = string.Empty;
                description += tmpInfoItem.GetStatsLocalization();
                description += tmpInfoItem.GetDurabilityLocalization();
                return description;
            }
            else
            {
                return tmpInfoItem.GetDescriptionLocalization();
            }
        }
        else
        {
            return Localization.GetText(properties.description);
        }
    }

    public int GetCount()
    {
        if (items.Length == 1)
        {
            // A single-item offer of 10 arrows returns 10; any other offer counts as 1.
            return items[0].amount;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Возвращает количество предметов. 
    /// Может использоваться для разделения действий в магазине
    /// </summary>
    /// <returns></returns>
    public int GetItemsCount()
    {
        return items.Length;
    }

    /// <summary>
    /// Возвращает TRUE, если оффер можно добавить в список
    /// </summary>
    /// <returns></returns>
    public bool CanAddInOfferList()
    {
        // When ads are turned off, offers flagged isnoads are hidden.
        if(Balance.showAds == false && isNoAds == true)
        {
            return false;
        }

        if(this.pet != null && this.pet.Length > 0)
        {
            // A pet offer is hidden as soon as any one of its pet and colour pairs has already
            // been bought. Offers without pets stay listed.
            foreach (var item in pet)
            {
                if(MyPlayer.instance.petCollection.isBuyColor(item.name, item.color) == true)
                {
                    return false;
                }
            }

            return true;
        }

        return true;
    }
}

/// <summary>
/// Непосредственно сама вещь
/// </summary>
[XmlType("properties")]
public class ShopTemplateProperties
{
    /// <summary>
    /// Идентификатор иконки (локальный путь, например "Icons/Sheilds" )
    /// </summary>
    [XmlAttribute("icon")]
    public string icon = string.Empty;

    [XmlAttribute("name")]
    public string name = string.Empty;

    [XmlAttribute("description")]
    public string description = string.Empty;
}

#region Actions
public abstract class ShopTemplateAction
{
    [XmlAttribute("name")]
    public string name;

    [XmlAttribute("int_number")]
    public int IntervalNumber;

    /// <summary>
    /// Nullable, so an absent attribute stays null instead of 0; read and written through WeightXml.
    /// </summary>
    [XmlIgnore]
    public float? Weight;

    /// <summary>
    /// Serialization goes through this string. A null Weight gives a null string, which
    /// XmlSerializer leaves out as an attribute. Reading parses with the invariant culture, so
    /// "0.25" means 0.25 under every device locale.
    /// </summary>
    [XmlAttribute("weight")]
    public string WeightXml { get { return Weight?.ToString(CultureInfo.InvariantCulture); } set { Weight = float.Parse(value, CultureInfo.InvariantCulture); } }

    /// <summary>
    /// It has no XML mapping attribute, so XmlSerializer reads and writes it as a child element
    /// named "Bonus".
    /// </summary>
    public bool Bonus;


    protected ShopTemplateAction() { }

    protected ShopTemplateAction(string name, bool bonus = false)
    {
        this.name = name;
        this.Bonus = bonus;
    }
}

[XmlType("add_item")]
public class ShopTemplateActionsItems : ShopTemplateAction
{
    [NonSerialized]
    private ItemTemplate _itemInfo;

    [XmlIgnore]
    public int? InStock;

    /// <summary>
    /// Uses the same null-keeping scheme as WeightXml: without "in_stock", InStock stays null, and
    /// "3" gives 3.
    /// </summary>
    [XmlAttribute("in_stock")]
    public string InStockXml { get { return InStock?.ToString(CultureInfo.InvariantCulture); } set { InStock = int.Parse(value, CultureInfo.InvariantCulture); } }

    /// <summary>
    /// Defaults to 1, so an add_item without an amount attribute grants one item.
    /// </summary>
    [XmlAttribute("amount")]
    public int amount = 1;

    public ShopTemplateActionsItems() { }

    public ShopTemplateActionsItems(string name, int amount, bool bonus = false)
        : base(name, bonus)
    {
        this.amount = amount;
    }

    /// <summary>
    /// Resolves the item template by name on first access and caches it; a null result is looked up
    /// again on the next access. The setter lets callers supply the template directly.
    /// </summary>
    public ItemTemplate itemInfo
    {
        get
        {
            if (this._itemInfo == null)
            {
                this._itemInfo = ParseObjects.instance.items.GetTemplate(name);
            }
            return this._itemInfo;
        }
        set
        {
            this._itemInfo = value;
        }
    }

    public override string ToString()
    {
        // A null Weight prints as an empty string.
        return string.Format("{0} {1} {2}", this.name, this.amount, this.Weight);
    }
}

[XmlType("add_money")]
public class ShopTemplateActionsMoney : ShopTemplateAction
{
    [XmlAttribute("currency")]
    public Currency currency;

    /// <summary>
    /// Unlike add_item, a missing amount here stays 0.
    /// </summary>
    [XmlAttribute("amount")]
    public int amount;

    [XmlIgnore]
    public int? InStock;

    [XmlAttribute("in_stock")]
    public string InStockXml { get { return InStock?.ToString(CultureInfo.InvariantCulture); } set { InStock = int.Parse(value, CultureInfo.InvariantCulture); } }

    public ShopTemplateActionsMoney() { }

    public ShopTemplateActionsMoney(string name, Currency currency, int amount, bool bonus = false)
        : base(name, bonus)
    {
        this.currency = currency;
        this.amount = amount;
    }
    public override string ToString()
    {
        return string.Format("{0} {1} {2} {3}", this.name, this.currency, this.amount, this.Weight);
    }
}

[XmlType("add_pet")]
public class ShopTemplateActionsPet : ShopTemplateAction
{
    [XmlAttribute("color")]
    public NPCColorEnum color;

    [XmlIgnore]
    public int? InStock;

    [XmlAttribute("in_stock")]
    public string InStockXml { get { return InStock?.ToString(CultureInfo.InvariantCulture); } set { InStock = int.Parse(value, CultureInfo.InvariantCulture); } }


    public ShopTemplateActionsPet() { }

    public ShopTemplateActionsPet(string name, NPCColorEnum color, bool bonus = false)
        : base(name, bonus)
    {
        this.color = color;
    }
}
#endregion
