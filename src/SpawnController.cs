/*
 * Base component that keeps a list of UniqueObject entries for one UniqueObjectType and spawns,
 * despawns, hides or shows them by uniqueId. World-cell events add or remove entries as cells load
 * and unload, and entries that a subclass reports as despawned are hidden on arrival. A coroutine
 * calls the virtual CheckSpawn every five seconds, and other virtual hooks let subclasses register
 * their own events and supply despawn state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnController : MonoBehaviour
{
    private const float WAIT_TIME = 5f;
    public UniqueObjectType spawnControllerType;

    [SerializeField]
    public List<UniqueObject> objects = new List<UniqueObject>();

    #region listener
    public void Awake()
    {
        StartCoroutine(CheckTimeSpawn());
        // Subclass listeners are added through the virtual AddListener, and OnDestroy removes them
        // with RemoveListener.
        AddListener();
        Events.instance.AddListener<EventUpdateWorldCell>(ActionUpdateObjectsList);
    }

    private void OnDestroy()
    {
        Events.instance.RemoveListener<EventUpdateWorldCell>(ActionUpdateObjectsList);
        RemoveListener();
    }

    private void ActionUpdateObjectsList(EventUpdateWorldCell arg)
    {
        // Events for other object types are ignored, so each controller only tracks cells of its
        // own type.
        if (spawnControllerType != arg.type)
        {
            return;
        }
        if (arg.isLoad)
        {
            AddObjects(arg.listObj);
        }
        else
        {
            RemoveObjects(arg.listObj);
        }
    }

    public virtual void AddListener() { }
    public virtual void RemoveListener() { }
    #endregion

    #region Manager

    public virtual void Load()
    {
    }

    public virtual void ShowDespawed()
    {
    }

    protected void HideStatickObject(int id)
    {
        UniqueObject o = GetObjectsById(id);
        // Unity's bool conversion is false for both null and destroyed objects, so an unknown id
        // does nothing.
        if (o)
        {
            o.Hide();
        }
    }

    protected void ShowStatickObject(int id)
    {
        UniqueObject o = GetObjectsById(id);
        if (o)
        {
            o.Show();
        }
    }

    protected void DespawnStatickObject(UniqueObject findObject)
    {
        if (!findObject)
        {
            return;
        }
        findObject.DespawnObject();
    }

    protected void SpawnStatickObject(int id)
    {
        UniqueObject findObject = GetObjectsById(id);
        if (!findObject)
        {
            return;
        }
        findObject.SpawnObject();
    }
    #endregion Manager

    #region CheckTime
    private IEnumerator CheckTimeSpawn()
    {
        while (true)
        {
            // Waits before each check, so the first CheckSpawn runs WAIT_TIME seconds after Awake.
            yield return new WaitForSeconds(WAIT_TIME);
            CheckSpawn();
        }
    }

    public virtual void CheckSpawn()
    {
    }
    #endregion

    #region Get info
    protected UniqueObject GetObjectsById(int objectUniqueId)
    {
        // Returns the first match, or null; null or destroyed entries are skipped.
        return objects.Find((r) => r != null && r.uniqueId == objectUniqueId);
    }

    private void AddObjects(List<UniqueObject> listObj)
    {
        if (listObj == null)
            return;

        for (int i = 0; i < listObj.Count; i++)
        {
            // No duplicate check is made, so an object added twice appears twice; RemoveObjects
            // clears every copy by id.
            objects.Add(listObj[i]);
            if (isDespawned(listObj[i].uniqueId))
            {
                HideStatickObject(listObj[i].uniqueId);
            }
        }
    }

    private void RemoveObjects(List<UniqueObject> listObj)
    {
        if (listObj == null)
            return;

        for (int i = 0; i < listObj.Count; i++)
        {
            objects.RemoveAll((r) => r != null && r.uniqueId == listObj[i].uniqueId);
        }
    }

    public virtual UniqueObject[] GetChildren(List<UniqueObject> listObj)
    {
        return null;
    }

    public virtual bool isDespawned(int objectUniqueId)
    {
        // The base answer is false, so without an override nothing is hidden when objects are
        // added.
        return false;
    }

    public List<Vector3> GetObject(int typeId)
    {
        List<Vector3> pos = new List<Vector3>();
        for (int j = 0; j < objects.Count; j++)
        {
            // Only active objects count, so hidden or despawned ones give no position; destroyed
            // entries are skipped.
            if (objects[j] != null && objects[j].typeId == typeId && objects[j].gameObject.activeInHierarchy)
                pos.Add(objects[j].transform.position);
        }
        return pos;
    }
    #endregion
}
