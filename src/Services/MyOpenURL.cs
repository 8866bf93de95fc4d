/*
 * Opens the game's social pages through Application.OpenURL, with one parameterless method per
 * site, each passing its fixed address from a private constant to the platform.
 */
using UnityEngine;

/// <summary>
/// The game's social pages.
/// </summary>
public static class MyOpenURL
{
	private const string URL_VKONTAKTE = "https://vk.com/";
	private const string URL_FACEBOOK = "https://www.facebook.com/";
	private const string URL_YOUTUBE = "https://www.youtube.com/";

	public static void OpenUrlVKontakte()
	{
		Application.OpenURL(URL_VKONTAKTE);
	}

	public static void OpenUrlFacebook()
	{
		Application.OpenURL(URL_FACEBOOK);
	}

	public static void OpenUrlYoutube()
	{
		Application.OpenURL(URL_YOUTUBE);
	}
}
