/*
 * Scatters prefabs inside a polygon on a terrain. The rectangle between PointLD and PointRU is
 * split into a cellCount by cellCount grid, and the polygon is outlined by PoligonParent's
 * children. Each cell whose center is inside the polygon gets up to itemInCell randomly jittered
 * spots. For each spot, a downward raycast reads the color of the terrain control texture, and the
 * strongest channel picks a PutTemplates entry. A count-weighted random prefab from that entry is
 * instantiated under newTestParent and dropped onto the terrain.
 */
using MSystem.Utility;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MEditor.Helper
{
	/// <summary>
	/// Скрипт расставляет внутри полигона ассеты, определенные с помощью ColorMap
	/// </summary>
	public class SwapPrefabOnIsland : MonoBehaviour
	{
		public List<PutTemplates> Templates;
		public Transform newTestParent;
		public bool use_color_map;
		public Transform PoligonParent;
		public Transform PointLD;
		public Transform PointRU;

		public int cellCount = 3;
		public int itemInCell = 3;

		[ContextMenu("SwapPrefabOnIsland")]
		public void SwapAround()
		{
			StartCoroutine(SetPrefab());
		}

		public IEnumerator SetPrefab()
		{
			Debug.Log("SwapPrefabOnIsland Start");
			Vector3 pointLD = PointLD.transform.position;
			Vector3 pointRU = PointRU.transform.position;

			// Cell size on each axis. For example, corners at x 0 and 90 with cellCount 3 give dX
			// = 30, so cell centers fall at 15, 45 and 75.
			float dX = (pointRU.x - pointLD.x) / cellCount;
			float dZ = (pointRU.z - pointLD.z) / cellCount;

			Vector3[] poligon = new Vector3[PoligonParent.childCount];
			for (int i = 0; i < poligon.Length; i++)
			{
				poligon[i] = PoligonParent.GetChild(i).position;
			}

			Vector3 pointCenter;
			for (int i = 0; i < cellCount; i++)
			{
				for (int j = 0; j < cellCount; j++)
				{
					pointCenter.x = pointLD.x + dX * i + dX / 2;
					pointCenter.z = pointLD.z + dZ * j + dZ / 2;
					pointCenter.y = 0;

					if (!MyUtils.PointInPoligon(pointCenter, poligon))
						continue;

					for (int k = 0; k < itemInCell; k++)
					{
						Vector3 pos = pointCenter;
						pos.x += Random.Range(-dX / 2, dX / 2);
						pos.z += Random.Range(-dZ / 2, dZ / 2);

						// The jitter can move a spot up to half a cell from its center, so near
						// the edge a spot can fall outside the polygon even when its cell center
						// is inside.
						if (!MyUtils.PointInPoligon(pos, poligon))
							continue;

						Color color = GetTerrainColor(pos);

						if (color == Color.clear)
							continue;

						GameObject prefab = GetObject(color);
						if (prefab == null)
							continue;

						GameObject obj = Instantiate(prefab);

						obj.name = prefab.name;
						obj.transform.parent = newTestParent;
						obj.transform.localScale = prefab.transform.localScale;

						obj.transform.position = pos;

						SetOnTerrain.Set(obj.transform, 1000f, false, 0f);
						obj.SetActive(true);
					}
				}
			}
			Debug.Log("SwapPrefabOnIsland End");
			// All placement happens before this single yield, so the whole grid is filled in one
			// step.
			yield return null;
		}

		private Color GetTerrainColor(Vector3 position)
		{
			Color color;
			RaycastHit hit;

			// Casts down from 1000 units above the point. Only a hit on a collider tagged Map
			// gives a color; any other result returns Color.clear, and the caller skips that spot.
			if (Physics.Raycast(position + Vector3.up * 1000, Vector3.down, out hit))
				if (hit.collider.tag == "Map")
				{
					Texture2D texture = hit.transform.GetComponent<Renderer>().sharedMaterial.GetTexture("_Control") as Texture2D;

					// Texture coordinates are scaled to pixel indices. For example, u 0.5 on a
					// 512-pixel-wide control texture gives column 256.
					int pixelUVx = (int)(texture.width * hit.textureCoord.x);
					int pixelUVy = (int)(texture.height * hit.textureCoord.y);

					// With the color map off, every hit reports red, so only the template for
					// channel R is used.
					if (use_color_map)
					{
						color = texture.GetPixel(pixelUVx, pixelUVy);
					}
					else
						color = Color.red;

					return color;
				}

			return Color.clear;
		}

		private GameObject GetObject(Color color)
		{
			string channel = GetMaxChannel(color);

			PutTemplates templates = Templates.Find(r => r.Channel == channel);

			return templates != null ? GetRandomObject(templates) : null;
		}

		private string GetMaxChannel(Color color)
		{
			string channel = "R";

			// Ties go to the earlier channel in R, G, B order. When alpha is strictly the largest,
			// no branch matches and the default R is returned.
			if (color.r >= color.g && color.r >= color.b && color.r >= color.a)
			{
				channel = "R";
			}
			else if (color.g >= color.r && color.g >= color.b && color.g >= color.a)
			{
				channel = "G";
			}
			else if (color.b >= color.r && color.b >= color.g && color.b >= color.a)
			{
				channel = "B";
			}

			return channel;
		}

		private GameObject GetRandomObject(PutTemplates putTemplate)
		{
			int count = 0;
			putTemplate.templates.ForEach(r => count += r.Count);
			// Weighted pick. With counts 2 and 3 the total is 5. A roll of 3 becomes 1 after the
			// first count and -2 after the second, so the second object is chosen; rolls 0 and 1
			// choose the first.
			int random = Random.Range(0, count);

			foreach (var template in putTemplate.templates)
			{
				random -= template.Count;
				if (random < 0)
					return template.Object;
			}

			// Reached when the list is empty or all counts are zero, because then no subtraction
			// goes below zero.
			return null;
		}
	}
}
