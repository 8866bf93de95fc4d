/*
 * Keeps player settings in PlayerPrefs under fixed string keys, with no cached copy, so a value
 * written through a setter is what the next read returns.
 */
using UnityEngine;

/// <summary>
/// Player settings kept in PlayerPrefs; every property reads and writes its key directly.
/// </summary>
public static class MyGameManager
{
	/// <summary>
	/// Here these bounds only derive the camera defaults; the setters store any value without
	/// clamping.
	/// </summary>
	public const int MinCameraSesitivity = 1;
	public const int MaxCameraSesitivity = 10;
	public const int MinCameraDistance = 10;
	public const int MaxCameraDistance = 40;

	private const string MUSIC_VOLUME = "MusicVolume";
	private const string SOUND_VOLUME = "SoundVolume";
	private const string CAMERA_SESITIVITY = "CameraSesitivity";
	private const string CAMERA_DISTANCE = "CameraDistance";
	private const string FOG = "Fog";
	private const string AUTO_TARGET = "AutoTarget";
	private const string QUALITY_LEVEL = "QualityLevel";
	private const string LANGUAGE = "Language";

	public static float musicVolume
	{
		get { return PlayerPrefs.GetFloat(MUSIC_VOLUME, 1f); }
		set { PlayerPrefs.SetFloat(MUSIC_VOLUME, value); }
	}

	public static float soundVolume
	{
		get { return PlayerPrefs.GetFloat(SOUND_VOLUME, 1f); }
		set { PlayerPrefs.SetFloat(SOUND_VOLUME, value); }
	}

	public static int cameraSesitivity
	{
		// The default is the integer midpoint: (1 + 10) / 2 = 5, with the half dropped.
		get { return PlayerPrefs.GetInt(CAMERA_SESITIVITY, (MinCameraSesitivity + MaxCameraSesitivity) / 2); }
		set { PlayerPrefs.SetInt(CAMERA_SESITIVITY, value); }
	}

	public static int cameraDistance
	{
		// The default midpoint is (10 + 40) / 2 = 25.
		get { return PlayerPrefs.GetInt(CAMERA_DISTANCE, (MinCameraDistance + MaxCameraDistance) / 2); }
		set { PlayerPrefs.SetInt(CAMERA_DISTANCE, value); }
	}

	public static bool fog
	{
		// Stored as 1 or 0; any stored value other than 1 reads as false, and a missing key reads
		// as true.
		get { return PlayerPrefs.GetInt(FOG, 1) == 1; }
		set { PlayerPrefs.SetInt(FOG, value ? 1 : 0); }
	}

	public static bool autoTarget
	{
		get { return PlayerPrefs.GetInt(AUTO_TARGET, 1) == 1; }
		set { PlayerPrefs.SetInt(AUTO_TARGET, value ? 1 : 0); }
	}

	/// <summary>
	/// Defaults to the engine's current quality level until the player picks one.
	/// </summary>
	public static int qualityLevel
	{
		get { return PlayerPrefs.GetInt(QUALITY_LEVEL, QualitySettings.GetQualityLevel()); }
		set { PlayerPrefs.SetInt(QUALITY_LEVEL, value); }
	}

	/// <summary>
	/// Name of a Language value, e.g. "English".
	/// </summary>
	public static string language
	{
		// Stored without validation; Localization parses it case-insensitively and falls back to
		// English.
		get { return PlayerPrefs.GetString(LANGUAGE, Language.English.ToString()); }
		set { PlayerPrefs.SetString(LANGUAGE, value); }
	}
}
