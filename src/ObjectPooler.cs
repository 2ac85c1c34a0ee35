using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps inactive copies of one object, made at start, and hands out one that is not in use.
/// </summary>
public class ObjectPooler : MonoBehaviour {

	public GameObject pooledObject;
	public int pooledAmount = 10;
	List<GameObject> pooledObjects;

	void Start()
	{
		pooledObjects = new List<GameObject>();
		for (int i = 0; i < pooledAmount; i++)
		{
			GameObject copy = (GameObject)Instantiate(pooledObject);
			copy.SetActive(false);
			pooledObjects.Add(copy);
		}
	}

	public GameObject GetPooledObject()
	{
		for (int i = 0; i < pooledObjects.Count; i++)
		{
			if (!pooledObjects[i].activeInHierarchy)
			{
				return pooledObjects[i];
			}
		}
		return null;
	}
}
