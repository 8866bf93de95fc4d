/// <summary>Despawned resources; CheckResources brings back those whose time has come.</summary>
public class PlayerResources : DespawnedObjects
{
	public void CheckResources(long time)
	{
		foreach (ResourceDespawed r in TakeDue(time))
		{
			Events.instance.Raise(new EventResourceSpawn { objectUniqueId = r.id });
		}
	}
}
