using System;
using UnityEngine;

namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// Drives the tutorial: its steps and the hints on the interface (glow puts the glow object
	/// on a target; shake wobbles a target sideways and, with scale, pulses its size).
	/// </summary>
	public class TutorialController : MonoBehaviour
	{
		private const float ShakeTime = 0.5f;
		private const float ShakeOffset = 10f;

		public GameObject glow;

		private Transform _shakeTarget;
		private Vector3 _shakePosition;
		private Vector3 _shakeScale;
		private bool _shakeLoop;
		private bool _shakeWithScale;
		private float _shakeTime;

		/// <summary>Starts the tutorial again from its first step.</summary>
		public void ResetStep()
		{
			global::Tutorial tutorial = MyPlayer.instance.tutorial;
			tutorial.TutorialStep = 0;
			tutorial.AppleQuestTutorialStep = AppleQuestTutorialStep.None;
			tutorial.EnergyQuestTutorialStep = EnergyQuestTutorialStep.None;
			tutorial.RopeQuestTutorialStep = RopeQuestTutorialStep.None;
			tutorial.BonfireQuestTutorialStep = BonfireQuestTutorialStep.None;
			tutorial.HuntQuestTutorialStep = HuntQuestTutorialStep.None;
			tutorial.DinoQuestTutorialStep = DinoQuestTutorialStep.None;
			ResetStepValues();
			RemoveGlowEffect();
		}

		/// <summary>Stops the running shake and puts its target back.</summary>
		public void ResetStepValues()
		{
			if (_shakeTarget != null)
			{
				_shakeTarget.localPosition = _shakePosition;
				_shakeTarget.localScale = _shakeScale;
			}
			_shakeTarget = null;
		}

		/// <summary>Moves the pet quest to its next step.</summary>
		public void NextStepDino()
		{
			DinoQuestTutorialStep step = MyPlayer.instance.tutorial.DinoQuestTutorialStep;
			if (step < DinoQuestTutorialStep.CloseMenu)
			{
				MyPlayer.instance.tutorial.DinoQuestTutorialStep = step + 1;
			}
		}

		/// <summary>Makes target glow as the hint of what.</summary>
		public void GlowEffect(Transform target, GlowTarget what)
		{
			glow.transform.SetParent(target);
			glow.transform.localPosition = Vector3.zero;
			glow.SetActive(true);
		}

		public void RemoveGlowEffect()
		{
			glow.SetActive(false);
			glow.transform.SetParent(transform);
		}

		/// <summary>Shakes target once, or over and over when loop; scale also pulses it.</summary>
		public void ShakeEffect(Transform target, bool loop, bool scale)
		{
			ResetStepValues();
			_shakeTarget = target;
			_shakePosition = target.localPosition;
			_shakeScale = target.localScale;
			_shakeLoop = loop;
			_shakeWithScale = scale;
			_shakeTime = 0f;
		}

		private void Update()
		{
			if (_shakeTarget == null)
			{
				return;
			}
			_shakeTime += Time.unscaledDeltaTime;
			if (!_shakeLoop && _shakeTime >= ShakeTime)
			{
				ResetStepValues();
				return;
			}
			float wave = MathF.Sin(_shakeTime / ShakeTime * MathF.PI * 4f);
			_shakeTarget.localPosition = _shakePosition + Vector3.right * (wave * ShakeOffset);
			if (_shakeWithScale)
			{
				_shakeTarget.localScale = _shakeScale * (1f + 0.2f * MathF.Abs(wave));
			}
		}
	}
}
