namespace Survival.Interface.Game.Tutorial
{
	/// <summary>
	/// What a tutorial glow highlights.
	/// </summary>
	public enum GlowTarget
	{
		Rope
	}
}
