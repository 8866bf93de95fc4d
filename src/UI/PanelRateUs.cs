using UnityEngine;

/// <summary>
/// The rate-the-app dialog.
/// </summary>
public class PanelRateUs : MonoBehaviour
{
	public void ShowPanel()
	{
		gameObject.SetActive(true);
	}
}
