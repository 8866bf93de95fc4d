/*
 * Resource variant of SpawnController: it listens for resource spawn and despawn events and reads
 * despawn state from MyPlayer.instance.resources. Load hides every recorded despawned resource and
 * ShowDespawed shows them again, while the base coroutine periodically has the resource state
 * checked against the player's statistic time.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnResourceController : SpawnController
{

    #region override
    public override void AddListener()
    {
        base.AddListener();
        Events.instance.AddListener<EventResourceSpawn>(ActionSpawnStatickObject);
        Events.instance.AddListener<EventResourceDespawn>(ActionDespawnStatickObject);
    }

    public override void RemoveListener()
    {
        base.RemoveListener();
        Events.instance.RemoveListener<EventResourceSpawn>(ActionSpawnStatickObject);
        Events.instance.RemoveListener<EventResourceDespawn>(ActionDespawnStatickObject);
    }

    [ContextMenu("Fill Objects")]
    public void FillObjects()
    {
        // Editor menu action: replaces the list with every ResourceObject found in the scene and
        // logs the count.
        objects.Clear();

        ResourceObject[] resources = FindObjectsOfType<ResourceObject>();

        for (int i = 0; i < resources.Length; i++)
        {
            objects.Add(resources[i]);
        }
        MyDebug.Log(objects.Count + " objects");
    }

    public override void CheckSpawn()
    {
        base.CheckSpawn();
        MyPlayer.instance.resources.CheckResources(MyPlayer.instance.statistic.time);
    }

    public override void Load()
    {
        base.Load();
        List<ResourceDespawed> list = MyPlayer.instance.resources.GetDespawed();
        for (int i = 0; i < list.Count; i++)
        {
            HideStatickObject(list[i].id);
        }
    }

    public override void ShowDespawed()
    {
        List<ResourceDespawed> list = MyPlayer.instance.resources.GetDespawed();
        for (int i = 0; i < list.Count; i++)
        {
            ShowStatickObject(list[i].id);
        }
    }

    public override bool isDespawned(int objectUniqueId)
    {
        // True when the resource state does not report the id as present, so the base hides that
        // object when its cell loads.
        return !MyPlayer.instance.resources.isNotDespawned(objectUniqueId);
    }
    #endregion

    #region Listener
    private void ActionSpawnStatickObject(EventResourceSpawn res)
    {
        SpawnStatickObject(res.objectUniqueId);
    }

    private void ActionDespawnStatickObject(EventResourceDespawn res)
    {
        var findObject = GetObjectsById(res.objectUniqueId);
        // An unknown id stops here, before any despawn is attempted.
        if (!findObject)
        {
            return;
        }
        DespawnStatickObject(findObject);
    }
    #endregion
}
