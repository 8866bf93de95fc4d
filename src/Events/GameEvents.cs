using System.Collections.Generic;

// The game's event classes, raised through Events.instance.Raise and read by their listeners.

public class EventUILoaded : GameEvent
{
}

public class EventBigSystemMsg : GameEvent
{
	public string msg;
}

public class EventSetLang : GameEvent
{
}

public class EventShowShare : GameEvent
{
}

public class EventBuyItem : GameEvent
{
	/// <summary>Store product name: a shop template name or an offer name.</summary>
	public string name;
}

public class EventBuyItemEnd : GameEvent
{
}

public class EventOfferBuy : GameEvent
{
}

public class EventStartLoading : GameEvent
{
}

public class EventNewSkill : GameEvent
{
	public SkillsEnum skill;
}

public class EventPlayerTP : GameEvent
{
}

public class EventSetCameraSesitivity : GameEvent
{
	public int value;
}

public class EventUpdateAimCircle : GameEvent
{
}

public class EventUpdateBalance : GameEvent
{
	public Currency currency;
	/// <summary>Old balance minus new balance.</summary>
	public int delta;
}

public class EventItemUpdateCount : GameEvent
{
	public PlayerItemsTemplate item;
	/// <summary>Change of the item's count, negative when items were taken.</summary>
	public int delta;
}

public class EventItemDelete : GameEvent
{
	public PlayerItemsTemplate item;
}

public class EventItemEqip : GameEvent
{
	public PlayerItemsTemplate item;
}

public class EventQuickItemEqip : GameEvent
{
	public PlayerItemsTemplate item;
}

public class EventItemEqipNoAniamtion : GameEvent
{
	public PlayerItemsTemplate item;
}

public class EventTamePetDie : GameEvent
{
	public NPCTemplate Template;
}

public class EventResourceSpawn : GameEvent
{
	public int objectUniqueId;
}

public class EventResourceDespawn : GameEvent
{
	public int objectUniqueId;
}

public class EventAnimalSpawn : GameEvent
{
	public int objectUniqueId;
}

public class EventAnimalDespawn : GameEvent
{
	public int objectUniqueId;
}

public class EventBuildingSpawn : GameEvent
{
	public Survival.Building.BuildingTemplate building;
}

public class EventBuildingDespawn : GameEvent
{
	/// <summary>Unique id of the building block.</summary>
	public int id;
}

/// <summary>
/// A world cell was loaded or unloaded; the spawn controller of the matching type takes or drops
/// the cell's objects.
/// </summary>
public class EventUpdateWorldCell : GameEvent
{
	public bool isLoad;
	public List<UniqueObject> listObj;
	public UniqueObjectType type;
}
