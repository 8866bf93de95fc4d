using Survival.Building;
using UnityEngine;

/// <summary>
/// The dialog that offers to save the bed as the respawn point.
/// </summary>
public class PanelSavePosition : MonoBehaviour
{
	private Vector3 _bed;

	/// <summary>Sets the dialog up hidden and ready, when the UI scene starts.</summary>
	public void Init()
	{
		gameObject.SetActive(false);
	}

	public void Show(BuildBlock bed)
	{
		_bed = bed.transform.position;
		gameObject.SetActive(true);
	}

	/// <summary>Yes: the player comes back at this bed (MoveToBed, respawn, new region load).</summary>
	public void SavePosition()
	{
		MyPlayer player = MyPlayer.instance;
		player.bedRegisterPosition = _bed;
		player.bedPosition = _bed;
		player.bedRegion = SceneIsland.instance.Region;
		Hide();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
