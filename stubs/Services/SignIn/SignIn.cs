// Stand-in for the game services' sign-in: the local player of this device signs in, unless StaySignedOut keeps them out.
public static class SignIn
{
    /// <summary>The setting: true keeps the player signed out (as when sign-in is declined).</summary>
    public static bool StaySignedOut;

    public static bool IsSignedIn { get; private set; }

    public static void Authenticate(System.Action<bool> callback)
    {
        IsSignedIn = !StaySignedOut;
        callback(IsSignedIn);
    }
}
