using UnityEngine;

/// <summary>
/// A world object with a unique id (uniqueId) and a kind (typeId), which can be despawned and
/// respawned.
/// </summary>
public class UniqueObject : MonoBehaviour
{
	public int uniqueId;
	public int typeId;

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>The object is used up (felled, killed) and leaves the world.</summary>
	public void DespawnObject()
	{
		Hide();
	}

	/// <summary>The object's time is up and it comes back.</summary>
	public void SpawnObject()
	{
		Show();
	}
}
