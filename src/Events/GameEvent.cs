/// <summary>
/// Base of every game event sent through <see cref="Events"/>.
/// </summary>
public class GameEvent
{
}
