// The regions "Island_1" and "Island_2" (a cave), the details scene of Island_1, the player and animal prefabs.
// A region holds SceneIsland with its spawn and gate points, camera rig, save manager, spawn controllers, the
// object pool and the called pet's manager, and SceneLoadManager, which on a start from the menu loads the
// region's world scenes, then the UI scenes.
using System.Collections.Generic;
using MSystem.Rendering;
using UnityEngine;
using UnityEngine.AI;

namespace Example
{
    public static class IslandScene
    {
        /// <summary>The UI scenes in load order; the last one's load means the interface is complete.</summary>
        static readonly string[] UiScenes = { "UI_Menu", "UI_Controller", "UI_Option", "UI_Tutorial", "UI_Offer", "UI_News", "UI_RewardedChest" };

        /// <summary>Where each region's gate leads (the gate trigger's target).</summary>
        static readonly Dictionary<string, string> gates = new Dictionary<string, string> { ["Island_1"] = "Island_2", ["Island_2"] = "Island_1" };

        public static string GateTarget(string region) => gates[region];

        public static void Build(string region, Vector3 spawn, Vector3 gate, params string[] worldScenes)
        {
            var island = Make.Object<SceneIsland>("SceneIsland");
            var spawnPoint = Point("SpawnPoint", island.transform, spawn);
            var gatePoint = Point("Spawn_Point_" + gates[region], island.transform, gate);
            var rig = Make.Object("CameraRig");
            var camera = Make.Object("Main Camera", rig.transform, typeof(Camera));
            camera.tag = "MainCamera";
            camera.transform.localPosition = new Vector3(0, 1.3f, -2.7f);
            var cameraController = rig.AddComponent<ThirdPersonCameraController>()
                .Set("m_cam", camera.transform)
                .Set("settings", new ThirdPersonCameraControllerStartSettings
                {
                    cameraPivot = rig, cameraMain = camera, time = 2f,
                    cameraStartRotation = new Vector3(0, 180, 0),
                    cameraStartPos = new Vector3(0, 4, -8), cameraEndPos = new Vector3(0, 1.3f, -2.7f)
                });
            Make.Object<PullObjects>("PullObjects");
            var animals = Make.Object<SpawnAnimalController>("Animals").Set("spawnControllerType", UniqueObjectType.Animal);
            // A wild dodo grazes near the spawn point.
            var dodo = Animal("Dodo", 1);
            dodo.transform.SetParent(animals.transform, false);
            dodo.transform.position = spawn + new Vector3(2, 0, 0);
            dodo.GetComponent<AnimalObject>().uniqueId = 101;
            var buildings = Make.Object<SpawnBuildingController>("Buildings");
            buildings.Set("parent", buildings.transform);
            island.Set("Region", region)
                .Set("PlayerPrefab", Resources.Load<GameObject>("Prefabs/Player"))
                .Set("PlayerParent", Make.Object("Players").transform)
                .Set("SpawnPoint", spawnPoint)
                .Set("GateSpawnPoints", new List<Transform> { gatePoint })
                .Set("cameraController", cameraController)
                .Set("saveManager", Make.Object("SaveManager", null, typeof(SaveManager)))
                .Set("averageFPS", Make.Object("AverageFPS", null, typeof(AverageFPS)))
                .Set("weatherUpdater", Make.Object<WeatherUpdateer>("WeatherUpdater"))
                .Set("tameManager", Make.Object<TameManager>("TameManager"))
                .Set("consoleObj", Hidden("Console")).Set("fpsObj", Hidden("FPS"))
                .Set("spawnBuildingController", buildings)
                .Set("spawnResourceController", Make.Object<SpawnResourceController>("Resources").Set("spawnControllerType", UniqueObjectType.Resource))
                .Set("spawnAnimalController", animals);
            Make.Object<TOD_Sky>("Sky");
            Make.Object<SceneLoadManager>("SceneLoadManager")
                .Set("SceneList", new List<string>(worldScenes))
                .Set("UiSceneList", new List<string>(UiScenes));
        }

        /// <summary>Island_1's extra scenery, loaded at the quality levels the scenes data names.</summary>
        public static void BuildDetails()
        {
            var details = Make.Object("Details");
            Make.Object("Bushes", details.transform);
            Make.Object("Rocks", details.transform);
        }

        /// <summary>The player character as its prefab holds it: controller, movement, and the gear bones with the
        /// models of the items they can show.</summary>
        public static GameObject Player()
        {
            var player = Make.Object("Player", null, typeof(Animator));
            var character = player.AddComponent<ThirdPersonCharacter>();
            var gear = player.AddComponent<EquipmentController>();
            player.AddComponent<EquipmentManager>().Set("controller", gear).Set("character", character);
            player.AddComponent<UserControlPerson>().Set("m_Character", character);
            foreach (var (bone, items) in new[] { ("RightArm", "Stone_Axe Spear"), ("LeftArm", "Shield"), ("BothArm", "Bow"), ("Quiver", "Arrow") })
            {
                var slot = Make.Object(bone, player.transform);
                foreach (var item in items.Split(' ')) Make.Object(item, slot.transform).SetActive(false);
                gear.Set(bone, slot.transform);
            }
            return player;
        }

        /// <summary>An animal as its prefab holds it: a wild animal (NPC controller) that can be made a pet.</summary>
        public static GameObject Animal(string name, int typeId)
        {
            var animal = Make.Object(name, null, typeof(Animator), typeof(NavMeshAgent), typeof(NPCAnimalController));
            animal.AddComponent<AnimalObject>().Set("typeId", typeId);
            animal.AddComponent<AnimalComponentManager>().Set("autoTarget", Make.Object<AnimalsAutoTarget>("AutoTarget", animal.transform));
            var tame = Make.Object<AnimalsBtnTame>("BtnTame", animal.transform);
            tame.transform.localPosition = new Vector3(0, 2, 0);
            tame.gameObject.SetActive(false);
            return animal;
        }

        static GameObject Hidden(string name)
        {
            var go = Make.Object(name);
            go.SetActive(false);
            return go;
        }

        static Transform Point(string name, Transform parent, Vector3 at)
        {
            var t = Make.Object(name, parent).transform;
            t.position = at;
            return t;
        }
    }
}
