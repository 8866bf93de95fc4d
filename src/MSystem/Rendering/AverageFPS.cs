using UnityEngine;

namespace MSystem.Rendering
{
	/// <summary>
	/// Keeps the frame rate up by adapting the drawing distance; the player sets that distance.
	/// </summary>
	public class AverageFPS : MonoBehaviour
	{
		/// <summary>Stores the chosen drawing distance and applies it.</summary>
		public void SetCameraDistance(int distance)
		{
			MyGameManager.cameraDistance = distance;
			// FILL: apply the distance to the camera's far plane / object culling.
		}
	}
}
