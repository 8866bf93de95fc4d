/// <summary>
/// The stores the game is built for.
/// </summary>
public enum TargetMarket
{
	GOOGLE,
	IOS
}
