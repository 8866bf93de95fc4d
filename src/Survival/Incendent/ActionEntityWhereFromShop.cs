namespace Survival.Incendent
{
	/// <summary>
	/// Where a purchase was made ("Shop", ...), handed on with its rewards.
	/// </summary>
	public class ActionEntityWhereFromShop
	{
		public string Name = string.Empty;
	}
}
