/// <summary>
/// The behaviour of a wild flying animal.
/// </summary>
public class NPCFlyAnimalController : NPCAnimalController
{
}
