using UnityEngine;

namespace MSystem.Rendering
{
	/// <summary>
	/// The region's static scenery, gathered for culling.
	/// </summary>
	public class FindStaticObjects : MonoBehaviour
	{
	}
}
