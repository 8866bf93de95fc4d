/// <summary>
/// Sign-in to the Google play games service (cloud saves); BuyItem counts store purchases.
/// </summary>
public static class GPGSLogin
{
	// FILL: sign in through the sign-in stand-in at start-up and set authenticated from it.

	/// <summary>
	/// True once signed in; the sign-in stand-in decides.
	/// </summary>
	public static bool authenticated;

	public static int BuyItem;
}
