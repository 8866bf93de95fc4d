using UnityEngine;

namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Drives the tutorial: its steps and the hints (glow, shake) on the interface.
	/// </summary>
	public class TutorialController : MonoBehaviour
	{
		/// <summary>Starts the tutorial again from its first step.</summary>
		public void ResetStep()
		{
			MyPlayer.instance.tutorial.TutorialStep = 0;
			// FILL: reset the quest hints and show the first step.
		}

		/// <summary>Clears the hints of the current step before they are set again.</summary>
		public void ResetStepValues()
		{
			// FILL: stop running glow and shake effects of the current step.
		}

		/// <summary>Moves the pet quest to its next step.</summary>
		public void NextStepDino()
		{
			DinoQuestTutorialStep step = MyPlayer.instance.tutorial.DinoQuestTutorialStep;
			if (step < DinoQuestTutorialStep.CloseMenu)
			{
				MyPlayer.instance.tutorial.DinoQuestTutorialStep = step + 1;
			}
			// FILL: show the hint of the new step.
		}

		/// <summary>Makes target glow as the hint of what.</summary>
		public void GlowEffect(Transform target, GlowTarget what)
		{
			// FILL: put the glow effect on target.
		}

		public void RemoveGlowEffect()
		{
			// FILL: remove the glow effect.
		}

		/// <summary>Shakes target once, or over and over when loop; scale also pulses it.</summary>
		public void ShakeEffect(Transform target, bool loop, bool scale)
		{
			// FILL: shake target with a DOTween punch.
		}
	}
}
