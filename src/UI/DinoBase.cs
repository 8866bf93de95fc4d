using System.Collections.Generic;

/// <summary>
/// Descriptions of the animals in the current language (pet info), key "#Info_&lt;npc name&gt;".
/// </summary>
public static class DinoBase
{
	private static readonly Dictionary<string, string> _info = new Dictionary<string, string>();

	public static string GetInfo(string npcName)
	{
		string text;
		if (!_info.TryGetValue(npcName, out text))
		{
			text = Localization.GetText("#Info_" + npcName);
			_info[npcName] = text;
		}
		return text;
	}

	/// <summary>Forgets the texts, so they are read again in the new language.</summary>
	public static void Clear()
	{
		_info.Clear();
	}
}
