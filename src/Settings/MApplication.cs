using UnityEngine;

/// <summary>
/// Application start-up and global flags. pause stops camera input while a dialog is open;
/// fullMenu is set when the real-money shop closes.
/// </summary>
public class MApplication
{
	private static MApplication _instance;

	public static MApplication instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MApplication();
			}
			return _instance;
		}
	}

	public static bool pause;
	public static bool fullMenu;

	private bool _isInit;

	/// <summary>
	/// Runs once, from the logo scene: applies the stored volumes and language (PanelSettings
	/// applies the quality level), starts the store and signs in.
	/// </summary>
	public void Init()
	{
		if (_isInit)
		{
			return;
		}
		_isInit = true;

		MyMusic.volume = MyGameManager.musicVolume;
		MySound.volume = MyGameManager.soundVolume;

		Localization.instance.SetLanguage(MyGameManager.language, false);

		// Delivers purchases paid but not yet granted (the store connects on first use).
		MyIAP.instance.UpdateIssuePurchase();
		GPGSLogin.Init();
	}
}
