/*
 * Caches GameObject prefabs loaded from Resources by path, so each path is loaded once until Clear
 * empties the cache. LoadPrefab loads synchronously. LoadAsyncPrefab is a coroutine that yields
 * float progress values while the request runs and then yields the prefab.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace common.unity
{
    public class PrefabPool
    {
        private Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public PrefabPool()
        {
        }

        public GameObject LoadPrefab(string fullPrefabPath)
        {
            if (prefabs.ContainsKey(fullPrefabPath))
            {
                return prefabs[fullPrefabPath];
            }

            GameObject prefabObj = Resources.Load(fullPrefabPath) as GameObject;
            // Resources.Load returns null for a missing path, and that null is cached too, so
            // later calls for the path return null without trying again.
            prefabs.Add(fullPrefabPath, prefabObj);
            return prefabObj;
        }

        public IEnumerator LoadAsyncPrefab(string fullPrefabPath)
        {
            if (prefabs.ContainsKey(fullPrefabPath))
            {
                // A cache hit yields only the prefab, with no progress values before it.
                yield return prefabs[fullPrefabPath];
            }
            else
            {
                ResourceRequest resourceRequest = Resources.LoadAsync<GameObject>(fullPrefabPath);
                while (!resourceRequest.isDone)
                {
                    yield return resourceRequest.progress; // We can get the async progress here.
                }
                GameObject prefabObj = resourceRequest.asset as GameObject;
                prefabs.Add(fullPrefabPath, prefabObj);
                yield return prefabObj;
            }
        }

        public void Clear()
        {
            prefabs.Clear();
        }
    }
}
