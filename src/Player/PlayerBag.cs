/// <summary>
/// The player's bag: size is the number of inventory stacks it holds.
/// </summary>
public class PlayerBag
{
	private const int DEFAULT_SIZE = 30;

	public int size = DEFAULT_SIZE;
}
