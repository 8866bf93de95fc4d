using UnityEngine;

namespace MSystem.Rendering
{
	/// <summary>
	/// Weather of the region's sky, set from the admin panel: with use set, it is Weather, Clouds
	/// and isRainNow (the sky itself is not drawn here).
	/// </summary>
	public class WeatherUpdateer : MonoBehaviour
	{
		public bool use;
		public bool isRainNow;
		public TOD_WeatherType Weather;
		public TOD_CloudType Clouds;
	}
}
