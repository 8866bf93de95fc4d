// The regions "Island_1" and "Island_2" (a cave), the details scene of Island_1, the player and animal prefabs.
// A region holds SceneIsland with its spawn and gate points, camera rig, save manager, spawn controllers, the
// object pool and the called pet's manager, and SceneLoadManager, which on a start from the menu loads the
// region's world scenes, then the UI scenes.
using System.Collections.Generic;
using MEditor.Helper;
using MSystem.Rendering;
using MSystem.Utility;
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
            cameraController.Set("yMinLimit", -30f).Set("yMaxLimit", 60f);
            Make.Object<PullObjects>("PullObjects");
            // The world objects, listed in their controllers as "Fill Objects" saved them: a wild dodo in front of the
            // spawn point, a tree beside it, a rock and a bush further off.
            var animals = Make.Object<SpawnAnimalController>("Animals").Set("spawnControllerType", UniqueObjectType.Animal);
            var dodo = Animal("Dodo", 1);
            dodo.transform.SetParent(animals.transform, false);
            dodo.transform.position = spawn + new Vector3(0, 0, 3);
            dodo.GetComponent<AnimalObject>().uniqueId = 101;
            animals.Set("objects", new List<UniqueObject> { dodo.GetComponent<AnimalObject>() });
            var resources = Make.Object<SpawnResourceController>("Resources").Set("spawnControllerType", UniqueObjectType.Resource);
            var list = new List<UniqueObject>();
            foreach (var (name, type, at) in new[] { ("Tree", 1, new Vector3(1, 0, 0)), ("Rock", 2, new Vector3(-6, 0, 0)), ("Bush", 3, new Vector3(0, 0, -6)) })
            {
                var resource = Make.Object<ResourceObject>(name, resources.transform).Set("uniqueId", 200 + type).Set("typeId", type);
                resource.transform.position = spawn + at;
                list.Add(resource);
            }
            resources.Set("objects", list);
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
                .Set("spawnResourceController", resources).Set("spawnAnimalController", animals)
                .Set("playerAutoTarget", Make.Object<PlayerAutoTarget>("PlayerAutoTarget"));
            Sky();
            Make.Object<SceneLoadManager>("SceneLoadManager")
                .Set("SceneList", new List<string>(worldScenes))
                .Set("UiSceneList", new List<string>(UiScenes));
        }

        /// <summary>The sky: its clock (a day in 10 minutes) and the skybox that follows it, with a texture set for day,
        /// night and evening (blank art); the skybox material is the scene's.</summary>
        static void Sky()
        {
            var sky = Make.Object<TOD_Sky>("Sky");
            sky.gameObject.AddComponent<TOD_Time>().DayLengthInMinutes = 10f;
            RenderSettings.skybox = new Material("Skybox");
            List<Texture> Set(string name) => new List<Texture>(System.Array.ConvertAll(new[] { "front", "back", "left", "right", "up", "down" },
                side => Resources.Load<Texture2D>("Sky/" + name + "_" + side)));
            sky.gameObject.AddComponent<SkyboxSwap>().Set("SkyboxMaterial", RenderSettings.skybox)
                .Set("DayTextures", Set("day")).Set("NightTextures", Set("night")).Set("EveningTextures", Set("evening"));
        }

        /// <summary>Island_1's extra scenery, loaded at the quality levels the scenes data names, with its editor
        /// helpers: rocks that ChechPosition thins out, and a colour-mapped ground that SwapPrefabOnIsland scatters
        /// palms (red) and bushes (green) over.</summary>
        public static void BuildDetails()
        {
            var details = Make.Object("Details");
            Make.Object("Bushes", details.transform);
            var rocks = Make.Object<ChechPosition>("Rocks", details.transform);
            foreach (var x in new[] { 0f, 0.5f, 3f, 3.2f, 8f })
                Make.Object("Rock", rocks.transform).transform.position = new Vector3(60 + x, 0, 60);
            var ground = Make.Object("Ground", details.transform, typeof(BoxCollider), typeof(MeshRenderer));
            ground.tag = "Map";
            ground.transform.position = new Vector3(130, -1, 130);
            ground.GetComponent<BoxCollider>().size = new Vector3(40, 2, 40);
            var map = new Texture2D(2, 1) { name = "ColorMap" };
            map.SetPixel(0, 0, Color.red);
            map.SetPixel(1, 0, new Color(0, 1, 0, 1));
            var material = new Material("Ground");
            material.SetTexture("_Control", map);
            ground.GetComponent<MeshRenderer>().sharedMaterial = material;
            var poligon = Make.Object("Poligon", details.transform);
            foreach (var (x, z) in new[] { (111, 111), (149, 111), (149, 149), (111, 149) }) Point("Corner", poligon.transform, new Vector3(x, 0, z));
            PutTemplate Put(string name) => new PutTemplate { Object = Resources.Load<GameObject>("prefab/Static/" + name), Count = 1 };
            Make.Object<SwapPrefabOnIsland>("Scatter", details.transform)
                .Set("Templates", new List<PutTemplates> { new PutTemplates { Channel = "R", templates = { Put("palm2") } }, new PutTemplates { Channel = "G", templates = { Put("bush") } } })
                .Set("newTestParent", Make.Object("Scattered", details.transform)).Set("use_color_map", true).Set("PoligonParent", poligon)
                .Set("PointLD", Point("PointLD", details.transform, new Vector3(110, 0, 110))).Set("PointRU", Point("PointRU", details.transform, new Vector3(150, 0, 150)));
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
            // The arrow drawn in the hand, and where a shot arrow leaves the bow.
            var hand = Make.Object("ArrowHand", player.transform);
            Make.Object("Arrow", hand.transform).SetActive(false);
            player.AddComponent<ShootController>().Set("arrowsT", new[] { hand.transform.GetChild(0) })
                .Set("arrowPointT", Point("ArrowPoint", player.transform, new Vector3(0, 1, 0.5f)));
            return player;
        }

        /// <summary>An animal as its prefab holds it: a wild animal (NPC controller) that can be made a pet.</summary>
        public static GameObject Animal(string name, int typeId)
        {
            var animal = Make.Object(name, null, typeof(Animator), typeof(NavMeshAgent), typeof(AnimalAnimator), typeof(NPCAnimalController), typeof(BoxCollider));
            animal.tag = "Animals";
            animal.GetComponent<BoxCollider>().Set("size", new Vector3(1, 1.5f, 1.5f)).Set("center", new Vector3(0, 0.75f, 0));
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
