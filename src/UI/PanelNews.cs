using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The news panel (Resources "Data/news"), with a marker for news not read yet.
/// </summary>
public class PanelNews : MonoBehaviour
{
	/// <summary>PlayerPrefs key of the highest news id read.</summary>
	private const string READ_KEY = "NewsReadId";

	public Text textNews;
	public GameObject notLookedIndicator;

	/// <summary>Fills the panel in the current language, newest first as in the file.</summary>
	public void Initialize()
	{
		string s = string.Empty;
		foreach (NewsTemplate n in NewsLocalization.News)
		{
			s += n.title + "\n" + n.text + "\n\n";
		}
		textNews.text = s.TrimEnd();
	}

	/// <summary>Opened again after a language change, it shows the new language.</summary>
	private void OnEnable()
	{
		Initialize();
	}

	/// <summary>Remembers the news shown as read.</summary>
	public void SaveNews()
	{
		PlayerPrefs.SetInt(READ_KEY, LastId());
		UpdateNotLoockedIndicator();
	}

	public void UpdateNotLoockedIndicator()
	{
		notLookedIndicator.SetActive(LastId() > PlayerPrefs.GetInt(READ_KEY, 0));
	}

	private static int LastId()
	{
		int id = 0;
		foreach (NewsTemplate n in NewsLocalization.News)
		{
			id = Mathf.Max(id, n.id);
		}
		return id;
	}
}
