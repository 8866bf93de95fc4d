/// <summary>
/// Descriptions of the animals in the current language (pet info).
/// </summary>
public static class DinoBase
{
	/// <summary>Forgets the texts, so they are read again in the new language.</summary>
	public static void Clear()
	{
		// FILL: drop the cached animal descriptions once PanelPetInfo caches them here.
	}
}
