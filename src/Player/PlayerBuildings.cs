/// <summary>
/// Buildings with a lifetime, listed with the game time at which they fall apart; CheckDespawn
/// removes those whose time has come.
/// </summary>
public class PlayerBuildings : DespawnedObjects
{
	public void CheckDespawn(long time)
	{
		foreach (ResourceDespawed r in TakeDue(time))
		{
			Events.instance.Raise(new EventBuildingDespawn { id = r.id });
		}
	}
}
