/*
 * Switches one animal object between wild NPC mode and player pet mode. SetNPC and SetPet each
 * show or hide the saddle object, retarget the auto-target at the other side's tags, retag the
 * object, and enable the matching controller while disabling the rest. Controllers are found or
 * added once and cached in private fields, so repeated switches reuse them. The pet's
 * CharacterController is sized from the NavMeshAgent.
 */
using UnityEngine;
using UnityEngine.AI;

public class AnimalComponentManager : MonoBehaviour
{
    public NPCSound snd;
    public AnimalsAutoTarget autoTarget;
    public Renderer[] renderers;
    public GameObject sedloObj;
    public Transform ridePositions;
    public Vector3 CameraOffset = Vector3.zero;

    public Transform SwimWaterLine;

    private NPCAnimalController _npcController;
    private AnimalFlying _animalFlying;
    private PetController _petController;
    private CharacterController _characterController;

    void FindComponent()
    {
        snd = GetComponentInChildren<NPCSound>();
        autoTarget = GetComponentInChildren<AnimalsAutoTarget>();
        LODGroup lodGroup = GetComponentInChildren<LODGroup>();
        if (lodGroup)
        {
            // Renderers come only from under the first LODGroup found; with none, the existing
            // array is kept.
            renderers = lodGroup.GetComponentsInChildren<Renderer>();
        }
    }

    /// <summary>
    /// Also runs from the inspector context menu. The first call picks the controller by the
    /// template's tame.can_fly: a flying animal uses NPCFlyAnimalController plus AnimalFlying,
    /// others NPCAnimalController. AnimalFlying is then disabled too, so only the NPC controller
    /// runs.
    /// </summary>
    [ContextMenu("SetNPC")]
    public NPCAnimalController SetNPC()
    {
        if (sedloObj != null)
        {
            sedloObj.SetActive(false);
        }

        // Wild animals go after the player and the player's pets.
        autoTarget.Targets = new string[] { "Player", "PlayerPet" };
        gameObject.tag = "Animals";

        if (_npcController == null)
        {
            AnimalObject animalObject = gameObject.GetComponent<AnimalObject>();
            var npc = ParseObjects.instance.npcs.GetTemplateById(animalObject.typeId);
            if (npc.tame.can_fly)
            {
                _npcController = gameObject.GetComponent<NPCFlyAnimalController>();
                _animalFlying = gameObject.GetComponent<AnimalFlying>();
            }
            else
            {
                _npcController = gameObject.GetComponent<NPCAnimalController>();
            }
            _npcController.componentManager = this;
        }
        _npcController.enabled = true;

        if (_animalFlying != null)
        {
            _animalFlying.enabled = false;
        }
        if (_petController != null)
        {
            _petController.enabled = false;
        }
        if (_characterController != null)
        {
            _characterController.enabled = false;
        }

        return _npcController;
    }

    public PetController SetPet()
    {
        if (sedloObj != null)
        {
            sedloObj.SetActive(true);
        }

        autoTarget.Targets = new string[] { "Animals" };
        gameObject.tag = "PlayerPet";

        // PetController and CharacterController are added on the first call only; later calls just
        // re-enable them.
        if (_petController == null)
        {
            _petController = gameObject.AddComponent<PetController>();
            _petController.componentManager = this;
        }

        if (_characterController == null)
        {
            var navMeshAgent = gameObject.GetComponent<NavMeshAgent>();

            // Sized like the agent so the pet occupies the same space. Center lifts the capsule by
            // half its height so its bottom sits at the pivot. This needs a NavMeshAgent on the
            // object.
            _characterController = gameObject.AddComponent<CharacterController>();
            _characterController.radius = navMeshAgent.radius;
            _characterController.height = navMeshAgent.height;
            _characterController.center = new Vector3(0, navMeshAgent.height / 2, 0);
        }
             _petController.enabled = true;
        _characterController.enabled = true;
        if (_npcController != null)
        {
            _npcController.enabled = false;
        }

        if (_animalFlying != null)
        {
            _animalFlying.enabled = false;
        }

        return _petController;
    }

    /// <summary>
    /// Divides the agent's radius and height by rate, so rate 2 halves them, and center is left
    /// unchanged. It needs the CharacterController that SetPet creates.
    /// </summary>
    public void DecreaseCharacterControllerRadius(float rate)
    {
        var navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
        _characterController.radius = navMeshAgent.radius / rate;
        _characterController.height = navMeshAgent.height / rate;
    }
}
