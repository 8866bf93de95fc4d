using UnityEngine;

/// <summary>
/// The UI scene with the rate-us dialog.
/// </summary>
public class SceneOther : MonoBehaviour
{
	public static SceneOther instance;

	public PanelRateUs panelRateUs;

	private void Awake()
	{
		instance = this;
	}
}
