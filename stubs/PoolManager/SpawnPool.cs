// Stand-in for PoolManager (PathologicalGames): SpawnPool, reusing despawned copies of its prefabs.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";
		public List<Transform> prefabs = new List<Transform>();

		Dictionary<Transform, string> made = new Dictionary<Transform, string>();
		HashSet<Transform> spawned = new HashSet<Transform>();

		void Awake()
		{
			if (string.IsNullOrEmpty(poolName)) poolName = name;
			PoolManager.Pools[poolName] = this;
		}

		public Transform Spawn(string prefabName)
		{
			Transform t = null;
			foreach (KeyValuePair<Transform, string> e in made)
				if (e.Value == prefabName && e.Key != null && !spawned.Contains(e.Key)) { t = e.Key; break; }
			if (t == null)
			{
				t = (Transform)Instantiate(prefabs.Find(p => p.name == prefabName));
				made[t] = prefabName;
			}
			spawned.Add(t);
			t.parent = transform;
			t.gameObject.SetActive(true);
			Broadcast(t, "OnSpawned");
			return t;
		}

		public void Despawn(Transform t)
		{
			Broadcast(t, "OnDespawned");
			spawned.Remove(t);
			t.gameObject.SetActive(false);
		}

		// Parent first, so children that the parent's handler activates get the message too.
		static void Broadcast(Transform t, string message)
		{
			if (!t.gameObject.activeInHierarchy) return;
			t.gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			for (int i = 0; i < t.childCount; i++) Broadcast(t.GetChild(i), message);
		}
	}
}
