using Survival.Interface.Game.Tutorial;
using UnityEngine;

/// <summary>
/// The tutorial UI scene.
/// </summary>
public class SceneTutorial : MonoBehaviour
{
	public static SceneTutorial instance;

	public TutorialController tutorialController;

	private void Awake()
	{
		instance = this;
	}
}
