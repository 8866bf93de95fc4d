using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// String tables read from Resources "Localization/&lt;Language&gt;":
/// &lt;localization&gt;&lt;text key="#Loading"&gt;Loading&lt;/text&gt;...&lt;/localization&gt;.
/// </summary>
public class Localization
{
	private static Localization _instance;

	public static Localization instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new Localization();
				_instance.Load(ParseLanguage(MyGameManager.language));
			}
			return _instance;
		}
	}

	public Language Lang { get; private set; }

	private Dictionary<string, string> _texts = new Dictionary<string, string>();

	/// <summary>
	/// The text for key in the current language; a key without a text comes back unchanged.
	/// </summary>
	public static string GetText(string key)
	{
		if (key == null)
		{
			return string.Empty;
		}

		string text;
		if (instance._texts.TryGetValue(key, out text))
		{
			return text;
		}
		return key;
	}

	/// <summary>
	/// Switches to the language called name (an unknown name keeps the current one), stores the
	/// choice when save is set, and raises EventSetLang.
	/// </summary>
	public void SetLanguage(string name, bool save)
	{
		Language lang;
		if (!Enum.TryParse(name, true, out lang))
		{
			lang = Lang;
		}

		Load(lang);

		if (save)
		{
			MyGameManager.language = lang.ToString();
		}

		Events.instance.Raise(new EventSetLang());
	}

	private static Language ParseLanguage(string name)
	{
		Language lang;
		if (!Enum.TryParse(name, true, out lang))
		{
			lang = Language.English;
		}
		return lang;
	}

	private void Load(Language lang)
	{
		Lang = lang;
		_texts = new Dictionary<string, string>();

		TextAsset ta = Resources.Load<TextAsset>("Localization/" + lang);
		XmlSerializer serializer = new XmlSerializer(typeof(LocalizationTable), new XmlRootAttribute("localization"));
		LocalizationTable table = serializer.Deserialize(new StringReader(ta.text)) as LocalizationTable;
		foreach (LocalizationText t in table.Texts)
		{
			_texts[t.key] = t.value ?? string.Empty;
		}
	}
}
