// Stand-in for PathologicalGames' PoolManager (outside code): a small working pool. A SpawnPool
// registers itself under its poolName when it wakes; Spawn hands back a despawned instance of the
// named prefab, or a new copy of it, active; Despawn deactivates an instance and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName;
		public List<Transform> prefabs = new List<Transform>();
		readonly List<Transform> despawned = new List<Transform>();

		void Awake()
		{
			PoolManager.Pools[poolName] = this;
		}
		public Transform Spawn(string prefabName)
		{
			Transform instance = despawned.Find(t => t.gameObject.name == prefabName);
			if (instance != null)
				despawned.Remove(instance);
			else
			{
				instance = Instantiate(prefabs.Find(t => t.gameObject.name == prefabName).gameObject).transform;
				instance.parent = transform;
			}
			instance.gameObject.SetActive(true);
			return instance;
		}
		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			if (!despawned.Contains(instance))
				despawned.Add(instance);
		}
	}
}
