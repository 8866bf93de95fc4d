using UnityEngine;

/// <summary>
/// The background music player.
/// </summary>
public class MyMusic
{
	private static MyMusic _instance;

	public static MyMusic instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MyMusic();
			}
			return _instance;
		}
	}

	/// <summary>Music volume, 0..1.</summary>
	public static float volume = 1f;

	/// <summary>
	/// Stops the music sources of the loaded scenes before the region is unloaded.
	/// </summary>
	public void Purification()
	{
		foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
		{
			if (source.loop)
			{
				source.Stop();
			}
		}
	}
}
