/// <summary>
/// Volume of sound effects, 0..1.
/// </summary>
public static class MySound
{
	public static float volume = 1f;
}

namespace Survival.Audio
{
}
