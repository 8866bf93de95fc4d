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
	/// Stops the region's music before the region is unloaded.
	/// </summary>
	public void Purification()
	{
		// FILL: stop and release the current region's tracks (no audio in the stand-in engine).
	}
}
