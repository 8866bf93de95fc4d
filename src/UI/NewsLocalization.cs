using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// One news of Resources "Data/news": &lt;news_list&gt;&lt;news id="1" title="#key" text="#key"/&gt;...
/// </summary>
[XmlType("news")]
public class NewsTemplate
{
	[XmlAttribute("id")]
	public int id;

	[XmlAttribute("title")]
	public string title = string.Empty;

	[XmlAttribute("text")]
	public string text = string.Empty;
}

/// <summary>
/// Texts of the news in the current language.
/// </summary>
public static class NewsLocalization
{
	private static List<NewsTemplate> _news;

	/// <summary>The news in file order, title and text in the current language.</summary>
	public static List<NewsTemplate> News
	{
		get
		{
			if (_news == null)
			{
				TextAsset ta = Resources.Load<TextAsset>("Data/news");
				XmlSerializer deserializer = new XmlSerializer(typeof(List<NewsTemplate>), new XmlRootAttribute("news_list"));
				_news = deserializer.Deserialize(new StringReader(ta.text)) as List<NewsTemplate>;
				foreach (NewsTemplate n in _news)
				{
					n.title = Localization.GetText(n.title);
					n.text = Localization.GetText(n.text);
				}
			}
			return _news;
		}
	}

	/// <summary>Forgets the texts, so they are read again in the new language.</summary>
	public static void Clear()
	{
		_news = null;
	}
}
