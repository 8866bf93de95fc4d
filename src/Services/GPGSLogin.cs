/// <summary>
/// Sign-in to the Google play games service (cloud saves); BuyItem counts store purchases.
/// </summary>
public static class GPGSLogin
{
	/// <summary>
	/// True once signed in; the sign-in stand-in decides.
	/// </summary>
	public static bool authenticated;

	public static int BuyItem;

	/// <summary>
	/// Signs in at start-up; only the Google build has the play games service.
	/// </summary>
	public static void Init()
	{
		if (BuildSettings.Market == TargetMarket.GOOGLE)
		{
			SignIn.Authenticate(success => authenticated = success);
		}
	}
}
