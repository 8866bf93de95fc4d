using UnityEngine;

/// <summary>
/// The dialog that offers to save the bed as the respawn point.
/// </summary>
public class PanelSavePosition : MonoBehaviour
{
	public void Init()
	{
		// FILL: subscribe to the bed-placed event and show the dialog from it.
	}
}
