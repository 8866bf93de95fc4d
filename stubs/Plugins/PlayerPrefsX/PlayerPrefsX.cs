// Stand-in for the PlayerPrefsX script: booleans and Vector3 arrays kept in UnityEngine.PlayerPrefs.
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool GetBool(string name, bool defaultValue) =>
        PlayerPrefs.HasKey(name) ? PlayerPrefs.GetInt(name) == 1 : defaultValue;

    public static void SetBool(string name, bool value) => PlayerPrefs.SetInt(name, value ? 1 : 0);

    /// <summary>The stored array, or an empty one when the key is absent.</summary>
    public static Vector3[] GetVector3Array(string key)
    {
        string text = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : "";
        if (text.Length == 0) return new Vector3[0];
        return text.Split(';').Select(item =>
        {
            float[] c = item.Split(' ').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(c[0], c[1], c[2]);
        }).ToArray();
    }

    /// <summary>Stored as "x y z;x y z;..." with round-trip floats.</summary>
    public static void SetVector3Array(string key, Vector3[] vectors) =>
        PlayerPrefs.SetString(key, string.Join(";", vectors.Select(v =>
            string.Join(" ", new[] { v.x, v.y, v.z }.Select(f => f.ToString("R", CultureInfo.InvariantCulture))))));
}
