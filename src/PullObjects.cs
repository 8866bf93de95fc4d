/*
 * Object pool keyed by name. GetObject reuses an inactive pooled instance, or else instantiates a
 * new one from the prefab found under the first matching Resources path. ReturnObject either
 * deactivates the object under its group parent or destroys it and removes it from the pool.
 * Prefabs, group parents and instances sit in three dictionaries that share the name as key. Each
 * instance is renamed to that key so the return path can find its group.
 */
using System.Collections.Generic;
using UnityEngine;

public class PullObjects : MonoBehaviour
{
	/// <summary>
	/// Found in the scene on first access and cached after that.
	/// </summary>
	private static PullObjects _instance;
	public static PullObjects instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<PullObjects>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Searched in order; the first folder that holds a prefab with the requested name wins.
	/// </summary>
	private static string[] prefabPaths = {
		"prefab/Static/Stones/",
		"prefab/Static/stvol/",
		"prefab/Static/Grass/",
		"prefab/Static/",
		"prefab/Resources/",
		"prefab/Weapon/",
		"prefab/Buildings/",
		"prefab/Bullet/",
		"prefab/Dinos/"
	};

	public Dictionary<string, GameObject> loadPrefab = new Dictionary<string, GameObject>();
	public Dictionary<string, Transform> parents = new Dictionary<string, Transform>();
	public Dictionary<string, List<GameObject>> child = new Dictionary<string, List<GameObject>>();

	[ContextMenu("Print Stat")]
	public void PrintStat()
	{
		Debug.Log("Load item: " + this.child.Keys.Count);
		foreach (string key in child.Keys)
		{
			Debug.LogFormat("{0} {1}", key, this.child[key].Count);
		}
	}

	[ContextMenu("PreLoad")]
	public void PreLoad()
	{
		PreLoad("palm2", 7);
	}

	public void PreLoad(string name, int count)
	{
		for (int i = 0; i < count; i++)
		{
			AddObject(name);
		}
	}

	public static GameObject Get(string name)
	{
		return instance.GetObject(name);
	}

	public static void Return(GameObject obj, bool destroy = false)
	{
		instance.ReturnObject(obj, destroy);
	}

	public GameObject GetObject(string name)
	{
		if (!child.ContainsKey(name))
		{
			return AddObject(name);
		}

		// Null entries are skipped. An instance counts as free only while it is inactive, so a
		// caller must activate what it receives.
		GameObject newObject = child[name].Find(item => item != null && item.activeSelf == false);
		if (newObject != null)
		{
			return newObject;
		}

		return AddObject(name);
	}

	public void ReturnObject(GameObject obj, bool destroy = false)
	{
		if (!destroy)
		{
			obj.transform.parent = GetParent(obj.name);
			obj.SetActive(false);
		}
		else
		{
			string name = obj.name;
			List<GameObject> list;
			if (this.child.TryGetValue(name, out list))
			{
				list.Remove(obj);
				// Once the last instance of a name is destroyed, its list and cached prefab are
				// dropped; its group parent stays in parents.
				if (list.Count == 0)
				{
					child.Remove(name);
					loadPrefab.Remove(name);
				}
			}

			Destroy(obj);
		}
	}

	private GameObject AddObject(string name)
	{
		GameObject source = GetPrefab(name);
		if (source == null)
		{
			// Returns null when no path holds the name, and GetObject passes that null on to its
			// caller.
			return null;
		}

		GameObject obj = Instantiate(source);
		// New instances start inactive, which is the free state GetObject looks for.
		obj.SetActive(false);

		obj.name = name;
		obj.transform.parent = GetParent(name);

		List<GameObject> list;
		if (!child.TryGetValue(obj.name, out list))
		{
			list = new List<GameObject>();
			this.child.Add(name, list);
		}

		list.Add(obj);
		this.child[name] = list;
		return obj;
	}

	private GameObject GetPrefab(string name)
	{
		GameObject source = null;
		if (!loadPrefab.TryGetValue(name, out source))
		{
			for (int i = 0; i < prefabPaths.Length; i++)
			{
				source = Resources.Load(prefabPaths[i] + name) as GameObject;
				if (source != null)
				{
					break;
				}
			}

			if (source == null)
			{
				Debug.Log("Can't load " + name);
				return null;
			}

			this.loadPrefab.Add(name, source);
		}

		return source;
	}

	private Transform GetParent(string name)
	{
		Transform parent;
		if (!this.parents.TryGetValue(name, out parent))
		{
			GameObject parentObject = new GameObject();
			parentObject.transform.parent = transform;
			parentObject.name = string.Format("_{0}", name);
			parent = parentObject.transform;
			this.parents.Add(name, parent);
		}

		return parent;
	}
}
