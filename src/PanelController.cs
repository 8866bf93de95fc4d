/*
 * Shows or hides a panel by setting its GameObject active or inactive.
 */
using UnityEngine;

public class PanelController : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
