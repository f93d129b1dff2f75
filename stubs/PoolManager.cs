// Small working replacement for Path-o-logical's PoolManager (PathologicalGames), written from its callers:
// Pools, SpawnPool.prefabs, Spawn and Despawn.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		/// <summary>
		/// The scene's pools, by the name of the object that each sits on.
		/// </summary>
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}
	
	/// <summary>
	/// A pool of copies of its prefabs: Spawn reuses one that was despawned before it makes a new one.
	/// </summary>
	public class SpawnPool : MonoBehaviour
	{
		public Transform[]	m_Prefabs;			// シーンが渡すプレハブ
		public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
		readonly Dictionary<Transform, Transform> m_PrefabOf = new Dictionary<Transform, Transform>();	// インスタンス → プレハブ
		readonly List<Transform> m_Despawned = new List<Transform>();
		
		void Awake()
		{
			PoolManager.Pools[gameObject.name] = this;
			foreach(Transform prefab in m_Prefabs){
				prefabs[prefab.gameObject.name] = prefab;
			}
		}
		
		/// <summary>
		/// An active copy of the prefab at the position.
		/// </summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			Transform instance = m_Despawned.Find(despawned => m_PrefabOf[despawned] == prefab);
			if(instance == null){
				instance = ((GameObject)Instantiate(prefab.gameObject, pos, rot)).transform;
				m_PrefabOf[instance] = prefab;
			}
			m_Despawned.Remove(instance);
			// The rotation is dropped in this stub, unlike PoolManager's Spawn, which sets it on
			// the copy.
			instance.localPosition = pos;
			instance.gameObject.SetActive(true);
			return instance;
		}
		
		/// <summary>
		/// Deactivates the instance and keeps it for reuse.
		/// </summary>
		public void Despawn(Transform instance)
		{
			instance.gameObject.SetActive(false);
			m_Despawned.Add(instance);
		}
	}
}
