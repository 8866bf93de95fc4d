/// <summary>
/// Shortcuts that raise one event each.
/// </summary>
public static class WorldEvents
{
	/// <summary>
	/// Every call makes a new event object, which all listeners of that one raise share.
	/// </summary>
	public static void UIIsLoaded()
	{
		Events.instance.Raise(new EventUILoaded());
	}

	public static void SystemMsg(string msg)
	{
		// Only listeners registered for EventBigSystemMsg at this moment get msg; with none
		// registered, the message goes nowhere.
		Events.instance.Raise(new EventBigSystemMsg { msg = msg });
	}

	public static void BuyItemEnd()
	{
		Events.instance.Raise(new EventBuyItemEnd());
	}

	public static void EventOfferBuy()
	{
		Events.instance.Raise(new EventOfferBuy());
	}

	public static void EventStartLoading()
	{
		Events.instance.Raise(new EventStartLoading());
	}

	public static void NewSkill(SkillsEnum skill)
	{
		Events.instance.Raise(new EventNewSkill { skill = skill });
	}

	public static void PlayerTP()
	{
		Events.instance.Raise(new EventPlayerTP());
	}

	public static void SetCameraSesitivity(int value)
	{
		// The value reaches listeners unchanged; no range is checked here.
		Events.instance.Raise(new EventSetCameraSesitivity { value = value });
	}

	public static void UpdateAimCircle()
	{
		Events.instance.Raise(new EventUpdateAimCircle());
	}
}
