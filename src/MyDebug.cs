using UnityEngine;

/// <summary>
/// Log lines that only debug builds write.
/// </summary>
public static class MyDebug
{
	public static void Log(string message)
	{
		if (BuildSettings.isDebug)
		{
			Debug.Log(message);
		}
	}
}
