/// <summary>
/// Texts of the news in the current language.
/// </summary>
public static class NewsLocalization
{
	/// <summary>Forgets the texts, so they are read again in the new language.</summary>
	public static void Clear()
	{
		// FILL: drop the cached news texts once PanelNews caches them here.
	}
}
