using UnityEngine;

/// <summary>
/// The news panel (Resources "Data/news"), with a marker for news not read yet.
/// </summary>
public class PanelNews : MonoBehaviour
{
	public void Initialize()
	{
		// FILL: read the news list and fill the panel in the current language.
	}

	/// <summary>Remembers the news shown as read.</summary>
	public void SaveNews()
	{
		// FILL: store the ids of the read news (PlayerPrefs).
	}

	public void UpdateNotLoockedIndicator()
	{
		// FILL: show the unread marker while some news has not been read.
	}
}
