// Stand-in for the game services' sign-in: the local player of this device signs in.
public static class SignIn
{
    public static bool IsSignedIn { get; private set; }

    public static void Authenticate(System.Action<bool> callback)
    {
        IsSignedIn = true;
        callback(true);
    }
}
