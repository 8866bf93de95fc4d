// The scenes in the build, as Unity's build settings list them, and the prefabs that Resources.Load reaches.
// Each scene has a builder in this folder that creates the scene's objects and sets their serialized fields and
// listeners as the scene file would (helpers in Make.cs). The engine calls it when the scene loads; Awake/OnEnable
// run after it returns.
using UnityEngine;

namespace Example
{
    public static class Scenes
    {
        public static void RegisterAll()
        {
            // Scenes (the host loads "Logo" first):
            EngineHost.RegisterScene("Logo", LogoScene.Build);
            EngineHost.RegisterScene("SceneLoader", LoaderScene.Build);
            EngineHost.RegisterScene("Island_1", () => IslandScene.Build("Island_1", new Vector3(100, 0, 100), new Vector3(20, 0, 180), "Island_1_Details"));
            EngineHost.RegisterScene("Island_1_Details", IslandScene.BuildDetails);
            EngineHost.RegisterScene("Island_2", () => IslandScene.Build("Island_2", new Vector3(50, -10, 50), new Vector3(10, -10, 90)));
            EngineHost.RegisterScene("UI_Menu", MenuScene.Build);
            EngineHost.RegisterScene("UI_Controller", ControllerScene.Build);
            EngineHost.RegisterScene("UI_Option", OptionScene.Build);
            EngineHost.RegisterScene("UI_Tutorial", SmallScenes.Tutorial);
            EngineHost.RegisterScene("UI_Offer", SmallScenes.Offer);
            EngineHost.RegisterScene("UI_News", SmallScenes.News);
            EngineHost.RegisterScene("UI_RewardedChest", SmallScenes.RewardedChest);

            // Prefabs (a builder that returns the prefab's root; kept out of every scene):
            EngineHost.RegisterPrefab("Prefabs/Player", IslandScene.Player);
            // The tameable animals (npcs data): in the world (pooled) and as the pet panel's preview model.
            foreach (var (name, id) in new[] { ("Dodo", 1), ("Galimim", 2) })
            {
                EngineHost.RegisterPrefab("prefab/Dinos/" + name, () => IslandScene.Animal(name, id));
                EngineHost.RegisterPrefab("prefab/NPC_UI/" + name, () => Make.Object(name));
            }
            // The projectiles (an arrow, the fireball skill with its explosion) and the scenery the editor helpers place.
            EngineHost.RegisterPrefab("prefab/Bullet/Arrow", () => Make.Object<Survival.Items.Bullet>("Arrow").gameObject);
            EngineHost.RegisterPrefab("prefab/Bullet/Fireboll", () =>
            {
                var ball = Make.Object<Fireboll>("Fireboll").Set("power", 30f);
                return ball.Set("Explosion", Make.Object("Explosion", ball.transform, typeof(ParticleSystem))).gameObject;
            });
            foreach (var name in new[] { "palm2", "bush" }) EngineHost.RegisterPrefab("prefab/Static/" + name, () => Make.Object(name));
            // The buildings that building items put up.
            foreach (var name in new[] { "Bonfire", "Bed" })
                EngineHost.RegisterPrefab("prefab/Buildings/" + name, () => Make.Object(name, null, typeof(Survival.Building.BuildBlock)));
        }
    }
}
