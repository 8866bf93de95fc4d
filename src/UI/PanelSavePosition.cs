using UnityEngine;

/// <summary>
/// The dialog that offers to save the bed as the respawn point.
/// </summary>
public class PanelSavePosition : MonoBehaviour
{
	/// <summary>Sets the dialog up hidden and ready, when the UI scene starts.</summary>
	public void Init()
	{
		gameObject.SetActive(false);
	}
}
