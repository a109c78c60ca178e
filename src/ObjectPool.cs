using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reuses objects instead of making new ones: GetObj(key) gives an inactive copy of the prefab
/// named key back to use (active), or a new copy when all are in use. Hiding an object returns it.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public static ObjectPool instance;
	/// <summary>Templates, each found by its name (e.g. "dice").</summary>
	public GameObject[] prefabs;
	private Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

	void Awake()
	{
		instance = this;
	}

	public T GetObj<T>(string key) where T : Component
	{
		List<GameObject> pool;
		if(!pools.TryGetValue(key, out pool)) pools[key] = pool = new List<GameObject>();
		pool.RemoveAll(o => o == null);
		foreach(GameObject o in pool)
		{
			if(!o.activeSelf)
			{
				o.SetActive(true);
				return o.GetComponent<T>();
			}
		}

		GameObject prefab = null;
		foreach(GameObject p in prefabs)
			if(p != null && p.name == key) prefab = p;
		if(prefab == null)
		{
			Debug.LogError("ObjectPool: no prefab named " + key);
			return null;
		}
		GameObject obj = Instantiate(prefab, transform);
		obj.name = key;
		obj.SetActive(true);
		pool.Add(obj);
		return obj.GetComponent<T>();
	}
}
