// Stand-in for PoolManager's SpawnPool: spawns copies of the host's prefabs (EngineHost.GetPrefab)
// and keeps despawned ones to reuse. A new copy is named like PoolManager names them, prefab
// name + "(Clone)" + a number per prefab ("Coin(Clone)001"), so instances of one prefab have
// different names. Spawn parents the instance (keeping its local layout) and activates it;
// Despawn deactivates it and puts it back under the pool.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public sealed class SpawnPool : MonoBehaviour
	{
		public string poolName = "";

		readonly List<Transform> spawned = new List<Transform>();
		readonly Dictionary<string, List<Transform>> despawned = new Dictionary<string, List<Transform>>();
		readonly Dictionary<Transform, string> prefabNames = new Dictionary<Transform, string>();
		readonly Dictionary<string, int> madeCounts = new Dictionary<string, int>();

		// Spawns under the pool itself.
		public Transform Spawn(string prefabName)
		{
			return Spawn(prefabName, transform);
		}

		public Transform Spawn(string prefabName, Transform parent)
		{
			return Spawn(prefabName, parent, false, Vector3.zero, Quaternion.identity);
		}

		// Spawns under the pool at a world position and rotation.
		public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
		{
			return Spawn(prefabName, pos, rot, transform);
		}

		public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
		{
			return Spawn(prefabName, parent, true, pos, rot);
		}

		public void Despawn(Transform instance)
		{
			if (!spawned.Remove(instance))
			{
				Debug.Log("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " was not spawned by this pool");
				return;
			}
			instance.gameObject.SetActive(false);
			instance.SetParent(transform, false);
			Idle(prefabNames[instance]).Add(instance);
		}

		// Despawns after delay seconds (scaled time).
		public void Despawn(Transform instance, float delay)
		{
			StartCoroutine(DespawnLater(instance, delay));
		}

		public bool IsSpawned(Transform instance)
		{
			return spawned.Contains(instance);
		}

		IEnumerator DespawnLater(Transform instance, float delay)
		{
			yield return new WaitForSeconds(delay);
			if (IsSpawned(instance))
			{
				Despawn(instance);
			}
		}

		Transform Spawn(string prefabName, Transform parent, bool placed, Vector3 pos, Quaternion rot)
		{
			Transform instance = Take(prefabName);
			if (instance == null)
			{
				return null;
			}
			instance.SetParent(parent, false);
			if (placed)
			{
				instance.position = pos;
				instance.rotation = rot;
			}
			spawned.Add(instance);
			instance.gameObject.SetActive(true);
			return instance;
		}

		List<Transform> Idle(string prefabName)
		{
			List<Transform> list;
			if (!despawned.TryGetValue(prefabName, out list))
			{
				list = new List<Transform>();
				despawned[prefabName] = list;
			}
			return list;
		}

		// The first despawned instance of the prefab (dropping any destroyed meanwhile), else a new
		// copy; null, with a log line, if the host has no such prefab.
		Transform Take(string prefabName)
		{
			List<Transform> idle = Idle(prefabName);
			idle.RemoveAll(t => t == null);
			if (idle.Count > 0)
			{
				Transform reused = idle[0];
				idle.RemoveAt(0);
				return reused;
			}
			GameObject prefab = EngineHost.GetPrefab(prefabName);
			if (prefab == null)
			{
				Debug.Log("SpawnPool " + poolName + ": no prefab named " + prefabName);
				return null;
			}
			int count;
			madeCounts.TryGetValue(prefabName, out count);
			madeCounts[prefabName] = ++count;
			GameObject copy = (GameObject)Instantiate(prefab);
			copy.name = prefab.name + "(Clone)" + count.ToString("000");
			prefabNames[copy.transform] = prefabName;
			return copy.transform;
		}
	}
}
