// Stand-in for PoolManager's SpawnPoolsDict: the pools by name. The host creates the pools a
// scene holds with Create; a pool whose object was destroyed (scene change) no longer counts.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		// Makes a GameObject named poolName holding a SpawnPool, and registers it by that name.
		public SpawnPool Create(string poolName)
		{
			GameObject go = new GameObject(poolName);
			SpawnPool pool = go.AddComponent<SpawnPool>();
			pool.poolName = poolName;
			pools[poolName] = pool;
			return pool;
		}

		public bool ContainsKey(string poolName)
		{
			SpawnPool pool;
			return pools.TryGetValue(poolName, out pool) && pool != null;
		}

		public SpawnPool this[string key]
		{
			get
			{
				if (!ContainsKey(key))
				{
					throw new KeyNotFoundException("PoolManager: no pool named " + key);
				}
				return pools[key];
			}
		}
	}
}
