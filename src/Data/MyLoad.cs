using UnityEngine;

/// <summary>
/// Sprite loading from Resources: icons live under "icon/".
/// </summary>
public static class MyLoad
{
	public static Sprite GetIcon(string name)
	{
		return Resources.Load<Sprite>("icon/" + name);
	}

	/// <summary>
	/// Currency icons are named after the value, e.g. "icon/GOLD".
	/// </summary>
	public static Sprite GetIcon(Currency currency)
	{
		return GetIcon(currency.ToString());
	}

	public static Sprite sprite(string path)
	{
		return Resources.Load<Sprite>(path);
	}
}
