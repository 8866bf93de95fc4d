using System;
using UnityEngine;

namespace MSystem.Utility
{
	public static class MyUtils
	{
		/// <summary>
		/// True when the point lies inside the polygon, both seen from above (x and z).
		/// </summary>
		public static bool PointInPoligon(Vector3 point, Vector3[] poligon)
		{
			bool inside = false;
			for (int i = 0, j = poligon.Length - 1; i < poligon.Length; j = i++)
			{
				Vector3 a = poligon[i];
				Vector3 b = poligon[j];
				if ((a.z > point.z) != (b.z > point.z) &&
					point.x < (b.x - a.x) * (point.z - a.z) / (b.z - a.z) + a.x)
				{
					inside = !inside;
				}
			}
			return inside;
		}

		/// <summary>
		/// Signed angle in degrees (-180..180) that turns from's heading into to's heading about
		/// the vertical axis, both directions seen from above.
		/// </summary>
		public static float AngleAroundAxisZ(Vector3 from, Vector3 to)
		{
			double a = Math.Atan2(from.x, from.z) * 180.0 / Math.PI;
			double b = Math.Atan2(to.x, to.z) * 180.0 / Math.PI;
			double angle = b - a;
			while (angle > 180.0)
			{
				angle -= 360.0;
			}
			while (angle < -180.0)
			{
				angle += 360.0;
			}
			return (float)angle;
		}
	}
}
