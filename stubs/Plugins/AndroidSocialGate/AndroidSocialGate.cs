// Stand-in for the Android share plug-in (AndroidSocialGate): no device share sheet here, so it logs what would be shared.
using UnityEngine;

public static class AndroidSocialGate
{
    /// <summary>Shares a text; packageNamePattern limits the apps offered (empty: any app).</summary>
    public static void StartShareIntent(string caption, string message, string packageNamePattern) =>
        Debug.Log($"Share intent: subject \"{caption}\", text \"{message}\", apps {AppsOf(packageNamePattern)}");

    /// <summary>Shares a text with a picture.</summary>
    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern) =>
        Debug.Log($"Share intent: subject \"{caption}\", text \"{message}\", image \"{texture.name}\" {texture.width}x{texture.height}, apps {AppsOf(packageNamePattern)}");

    static string AppsOf(string pattern) => string.IsNullOrEmpty(pattern) ? "any" : "\"" + pattern + "\"";
}
