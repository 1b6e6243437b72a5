// Stand-in for PoolManager (PathologicalGames): a spawn pool that instantiates under a parent and
// removes every clone it spawned.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        readonly List<Transform> spawned = new List<Transform>();

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
        {
            var clone = (GameObject)Instantiate(prefab.gameObject, pos, rot);
            clone.transform.parent = parent;
            spawned.Add(clone.transform);
            return clone.transform;
        }

        public void DespawnAll()
        {
            foreach (Transform t in spawned)
            {
                t.gameObject.SetActive(false);
                Destroy(t.gameObject);
            }
            spawned.Clear();
        }
    }
}
