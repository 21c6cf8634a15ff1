// Stands in for the object pool asset: Spawn makes or reuses a copy of a prefab, Recycle puts a copy back (inactive) for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	static Dictionary<GameObject, List<GameObject>> pooled = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, GameObject> prefab_of = new Dictionary<GameObject, GameObject>();

	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{
		if (pooled.TryGetValue(prefab.gameObject, out var list))
		{
			list.RemoveAll(g => g == null);
			if (list.Count > 0)
			{
				var g = list[list.Count - 1];
				list.RemoveAt(list.Count - 1);
				g.transform.SetParent(null);
				g.transform.position = position;
				g.transform.rotation = rotation;
				g.SetActive(true);
				return g.GetComponent<T>();
			}
		}
		T c = Object.Instantiate(prefab, position, rotation);
		prefab_of[c.gameObject] = prefab.gameObject;
		return c;
	}

	public static void Recycle(this GameObject obj)
	{
		if (!prefab_of.TryGetValue(obj, out var prefab))
		{
			Object.Destroy(obj);
			return;
		}
		if (!pooled.TryGetValue(prefab, out var list)) pooled[prefab] = list = new List<GameObject>();
		obj.SetActive(false);
		if (!list.Contains(obj)) list.Add(obj);
	}
}
