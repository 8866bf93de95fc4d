namespace Survival.Incendent
{
	/// <summary>
	/// Where rewards come from, for the essence bonus.
	/// </summary>
	public enum EssenceSourceEnum
	{
		shop,
		offers
	}
}
