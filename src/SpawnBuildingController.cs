/*
 * Tracks the building blocks spawned in the scene: building spawn and despawn events add or remove
 * blocks, and a coroutine started in Awake asks the player's building state to check despawns
 * every five seconds. Blocks are created by the scene's build script under parent and returned to
 * the object pool on despawn. Lookups find blocks by uniqueId or by distance.
 */
using System.Collections;
using System.Collections.Generic;
using Survival.Building;
using UnityEngine;

public class SpawnBuildingController : MonoBehaviour
{
    public Transform parent;
    public List<BuildBlock> buildings = new List<BuildBlock>();
    private const float WAIT_TIME = 5f;

    #region listener
    public void Awake()
    {
        Events.instance.AddListener<EventBuildingSpawn>(BuildingSpawnListener);
        Events.instance.AddListener<EventBuildingDespawn>(BuildingDespawnListener);
        StartCoroutine(CheckTimeDespawn());
    }

    private void OnDestroy()
    {
        Events.instance.RemoveListener<EventBuildingSpawn>(BuildingSpawnListener);
        Events.instance.RemoveListener<EventBuildingDespawn>(BuildingDespawnListener);
    }

    private void BuildingSpawnListener(EventBuildingSpawn arg)
    {
        BuildingSpawn(arg.building);
    }

    private void BuildingDespawnListener(EventBuildingDespawn arg)
    {
        BuildingDespawn(arg.id);
    }
    #endregion

    #region Building Manager
    #region Spawn
    public void BuildingSpawn(Survival.Building.BuildingTemplate template)
    {
        BuildBlock bb = SceneController.instance.buildScript.BuildingSpawn(template, parent);
        // A null result means nothing was built, so the list is left unchanged.
        if (bb == null)
        {
            return;
        }

        buildings.Add(bb);
    }
    #endregion Spawn

    #region Despawn
    public void BuildingDespawn(int id)
    {
        BuildBlock bBlock = buildings.Find((BuildBlock r) => r.uniqueId == id);
        if (bBlock == null)
        {
            return;
        }

        // Vector3 equality in Unity is approximate; a block standing on the registered bed
        // position clears it before the block goes back to the pool.
        if (bBlock.transform.position == MyPlayer.instance.bedRegisterPosition)
        {
            MyPlayer.instance.DeleteBedPosition();
        }
        PullObjects.Return(bBlock.gameObject);
        buildings.Remove(bBlock);
    }

    private IEnumerator CheckTimeDespawn()
    {
        while (true)
        {
            // Checks first, then waits, so the first check happens as soon as the coroutine
            // starts.
            MyPlayer.instance.buildings.CheckDespawn(MyPlayer.instance.statistic.time);
            yield return new WaitForSeconds(WAIT_TIME);
        }
    }
    #endregion Despawn
    #endregion

    #region Get info
    public BuildBlock GetBuildBlock(int id)
    {
        return buildings.Find((BuildBlock r) => r.uniqueId == id);
    }

    public List<BuildBlock> GetBuildBlock(Vector3 pos, float radius)
    {
        // Squares the radius to compare with sqrMagnitude: radius 3 gives 9, so a block 2.5 away
        // (6.25) is included.
        radius *= radius;
        return buildings.FindAll((BuildBlock block) => {
            float dist = (pos - block.GetPosition()).sqrMagnitude;
            return dist <= radius;
        });
    }

    public bool CheckPosition(int buildType, Vector3 pos)
    {
        foreach (BuildBlock block in buildings)
        {
            // buildType -1 matches every block; the squared-distance test below means closer than
            // one unit.
            if (buildType == -1 || block.buildType == buildType)
            {
                float dist = (block.transform.position - pos).sqrMagnitude;
                if (dist < 1f)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
}
