/// <summary>
/// Languages with a string table in Resources/Localization/&lt;name&gt;; the language flag sprites
/// carry these names.
/// </summary>
public enum Language
{
	English,
	Russian
}
