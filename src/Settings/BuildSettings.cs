/// <summary>
/// Build-time switches. isDebug follows the DEBUG symbol of the build configuration, so only a
/// Debug build shows the admin panel and ignored shop entries; Market is set by the host.
/// </summary>
public static class BuildSettings
{
#if DEBUG
	public static readonly bool isDebug = true;
#else
	public static readonly bool isDebug = false;
#endif

	public static TargetMarket Market = TargetMarket.GOOGLE;
}
