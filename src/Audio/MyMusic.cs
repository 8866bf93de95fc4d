using UnityEngine;

/// <summary>
/// The background music player: one looping source kept through scene loads, playing at the
/// music volume.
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

	private static float _volume = 1f;

	private readonly AudioSource _source;

	private MyMusic()
	{
		GameObject obj = new GameObject("Music");
		Object.DontDestroyOnLoad(obj);
		_source = obj.AddComponent<AudioSource>();
		_source.loop = true;
		_source.volume = _volume;
	}

	/// <summary>Music volume, 0..1, of the music playing.</summary>
	public static float volume
	{
		get { return _volume; }
		set
		{
			_volume = value;
			instance._source.volume = value;
		}
	}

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
