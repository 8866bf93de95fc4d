using Survival.Building;
using UnityEngine;

namespace Survival.Interface.Game.Building
{
	/// <summary>
	/// Puts saved buildings into the world.
	/// </summary>
	public class BuildScript : MonoBehaviour
	{
		/// <summary>
		/// Puts the saved building into the world under parent, from the pool; null when its
		/// prefab does not exist.
		/// </summary>
		public BuildBlock BuildingSpawn(BuildingTemplate template, Transform parent)
		{
			GameObject obj = PullObjects.Get(template.name);
			if (obj == null)
			{
				return null;
			}

			obj.transform.SetParent(parent);
			obj.transform.position = template.position;
			obj.transform.rotation = template.rotation;
			obj.SetActive(true);

			BuildBlock block = obj.GetComponent<BuildBlock>();
			if (block == null)
			{
				block = obj.AddComponent<BuildBlock>();
			}
			block.uniqueId = template.uniqueId;
			block.buildType = template.buildType;
			return block;
		}
	}
}
