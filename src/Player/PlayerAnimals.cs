/// <summary>Killed animals; CheckSpawn brings back those whose time has come.</summary>
public class PlayerAnimals : DespawnedObjects
{
	public void CheckSpawn(long time)
	{
		foreach (ResourceDespawed r in TakeDue(time))
		{
			Events.instance.Raise(new EventAnimalSpawn { objectUniqueId = r.id });
		}
	}
}
