/*
 * Animal variant of SpawnController: it adds listeners for animal spawn and despawn events and
 * asks MyPlayer.instance.animals which objects are despawned, so those are hidden on load and
 * reported through isDespawned. The base coroutine calls CheckSpawn every few seconds, which
 * passes the player's statistic time to the animal state.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnAnimalController : SpawnController
{
    #region override
    public override void AddListener()
    {
        base.AddListener();
        Events.instance.AddListener<EventAnimalSpawn>(ActionSpawnStatickObject);
        Events.instance.AddListener<EventAnimalDespawn>(ActionDespawnStatickObject);
    }

    public override void RemoveListener()
    {
        base.RemoveListener();
        Events.instance.RemoveListener<EventAnimalSpawn>(ActionSpawnStatickObject);
        Events.instance.RemoveListener<EventAnimalDespawn>(ActionDespawnStatickObject);
    }

    [ContextMenu("Fill Objects")]
    public void FillObjects()
    {
        // Editor menu action: rebuilds the list from every AnimalObject in the scene, dropping
        // earlier entries.
        objects.Clear();

        AnimalObject[] animals = FindObjectsOfType<AnimalObject>();

        for (int i = 0; i < animals.Length; i++)
        {
            objects.Add(animals[i]);
        }
        MyDebug.Log(objects.Count + " objects");
    }

    public override void CheckSpawn()
    {
        base.CheckSpawn();
        MyPlayer.instance.animals.CheckSpawn(MyPlayer.instance.statistic.time);
    }

    public override void Load()
    {
        base.Load();
        List<ResourceDespawed> list = MyPlayer.instance.animals.GetDespawed();
        foreach (var resource in list)
        {
            HideStatickObject(resource.id);
        }
    }

    public override void ShowDespawed()
    {
        List<ResourceDespawed> list = MyPlayer.instance.animals.GetDespawed();
        foreach (var resource in list)
        {
            ShowStatickObject(resource.id);
        }
    }

    public override bool isDespawned(int objectUniqueId)
    {
        // Inverts isNotDespawned, so the base AddObjects hides any newly loaded animal that the
        // player state does not report as present.
        return !MyPlayer.instance.animals.isNotDespawned(objectUniqueId);
    }
    #endregion

    #region Listener
    private void ActionSpawnStatickObject(EventAnimalSpawn res)
    {
        SpawnStatickObject(res.objectUniqueId);
    }

    private void ActionDespawnStatickObject(EventAnimalDespawn res)
    {
        // GetObjectsById may return null; DespawnStatickObject ignores that case.
        DespawnStatickObject(GetObjectsById(res.objectUniqueId));
    }
    #endregion
}
