using System.Collections.Generic;

/// <summary>
/// World objects of one kind that are despawned until a game time, by unique id.
/// </summary>
public abstract class DespawnedObjects
{
	public List<ResourceDespawed> despawned = new List<ResourceDespawed>();

	public List<ResourceDespawed> GetDespawed()
	{
		return despawned;
	}

	public bool isNotDespawned(int objectUniqueId)
	{
		return !despawned.Exists(r => r.id == objectUniqueId);
	}

	/// <summary>
	/// Removes and returns the entries whose time has come.
	/// </summary>
	protected List<ResourceDespawed> TakeDue(long time)
	{
		List<ResourceDespawed> due = despawned.FindAll(r => r.time <= time);
		despawned.RemoveAll(r => r.time <= time);
		return due;
	}
}
