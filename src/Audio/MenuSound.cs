/// <summary>
/// Interface sounds.
/// </summary>
public static class MenuSound
{
	/// <summary>The camera shutter sound.</summary>
	public static void TakeScreenshot()
	{
		MySound.Play("Screenshot");
	}
}
