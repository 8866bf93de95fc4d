using UnityEngine;

namespace MSystem.Rendering
{
	/// <summary>
	/// The drawing distance of the main camera, which the player sets to keep the frame rate up.
	/// </summary>
	public class AverageFPS : MonoBehaviour
	{
		private void Start()
		{
			Apply(MyGameManager.cameraDistance);
		}

		/// <summary>Stores the chosen drawing distance and applies it.</summary>
		public void SetCameraDistance(int distance)
		{
			MyGameManager.cameraDistance = distance;
			Apply(distance);
		}

		private void Apply(int distance)
		{
			Camera cam = Camera.main;
			if (cam != null)
			{
				cam.farClipPlane = distance;
			}
		}
	}
}
