using UnityEngine;

/// <summary>
/// Sound effects: one source kept through scene loads plays each clip once at volume.
/// </summary>
public static class MySound
{
	/// <summary>Volume of sound effects, 0..1.</summary>
	public static float volume = 1f;

	private static AudioSource source;

	/// <summary>Plays the clip Resources "Sounds/" + clipName once.</summary>
	public static void Play(string clipName)
	{
		if (source == null)
		{
			GameObject obj = new GameObject("Sound");
			Object.DontDestroyOnLoad(obj);
			source = obj.AddComponent<AudioSource>();
		}
		source.PlayOneShot(Resources.Load<AudioClip>("Sounds/" + clipName), volume);
	}
}

namespace Survival.Audio
{
}
