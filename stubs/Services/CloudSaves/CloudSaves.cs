// Stand-in for the cloud saved-games service: each saved game is a file in a folder "cloud" beside persistentDataPath, open to the signed-in player only.
using System.IO;
using System.Linq;

public static class CloudSaves
{
    static string Dir => Path.Combine(UnityEngine.Application.persistentDataPath, "..", "cloud");

    /// <summary>The picker when saving: offers a new file name ("Save 1", "Save 2", ...); null when signed out.</summary>
    public static string PickNew()
    {
        if (!SignIn.IsSignedIn) return null;
        int n = 1;
        while (File.Exists(Path.Combine(Dir, "Save " + n))) n++;
        return "Save " + n;
    }

    /// <summary>The picker when loading: the newest saved game; null when signed out or there is none.</summary>
    public static string PickNewest()
    {
        if (!SignIn.IsSignedIn || !Directory.Exists(Dir)) return null;
        return new DirectoryInfo(Dir).GetFiles().MaxBy(f => f.LastWriteTimeUtc)?.Name;
    }

    /// <summary>False when signed out or the name is empty.</summary>
    public static bool Write(string name, byte[] data)
    {
        if (!SignIn.IsSignedIn || string.IsNullOrEmpty(name)) return false;
        Directory.CreateDirectory(Dir);
        File.WriteAllBytes(Path.Combine(Dir, name), data);
        return true;
    }

    /// <summary>The saved game's data; null when signed out or it does not exist.</summary>
    public static byte[] Read(string name)
    {
        if (!SignIn.IsSignedIn || string.IsNullOrEmpty(name)) return null;
        string file = Path.Combine(Dir, name);
        return File.Exists(file) ? File.ReadAllBytes(file) : null;
    }
}
