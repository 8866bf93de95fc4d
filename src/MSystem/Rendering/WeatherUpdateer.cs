using UnityEngine;

namespace MSystem.Rendering
{
	/// <summary>
	/// Weather of the region's sky. With use set, the weather is fixed to Weather, Clouds and
	/// isRainNow instead of changing by itself.
	/// </summary>
	public class WeatherUpdateer : MonoBehaviour
	{
		public bool use;
		public bool isRainNow;
		public TOD_WeatherType Weather;
		public TOD_CloudType Clouds;

		// FILL: drive TOD_Sky's weather and clouds from these values (and change the weather by
		// itself while use is off), saving the state in SaveTemp.
	}
}
