/// <summary>
/// Interface sounds.
/// </summary>
public static class MenuSound
{
	/// <summary>The camera shutter sound.</summary>
	public static void TakeScreenshot()
	{
		// FILL: play the shutter clip at MySound.volume once the engine stand-in has audio.
	}
}
