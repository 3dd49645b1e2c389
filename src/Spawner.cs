/*
 * Pools prefab instances so they can be reused instead of created and destroyed. Awake readies
 * each cache and records itself in the static spawner field, which the static Spawn and Destroy
 * methods rely on. Spawn hands out a cached object for a known prefab and instantiates anything
 * else. Destroy deactivates pooled objects and only truly destroys the rest.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Spawner : MonoBehaviour
{
    [NonSerialized]
    public static Spawner spawner;

    public ObjectCache[] caches;

    public Hashtable activeCachedObjects;

    public virtual void Awake()
    {
        spawner = this;
        int num = 0;
        for (int i = 0; i < caches.Length; i++)
        {
            caches[i].Initialize();
            // Adding up every cache's size lets the table be created already big enough for all
            // pooled objects.
            num += caches[i].cacheSize;
        }

        activeCachedObjects = new Hashtable(num);
    }

    public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        ObjectCache objectCache = null;
        int i;
        if (spawner)
        {
            // The loop does not stop at a match, so if two caches share a prefab the last one is
            // used.
            for (i = 0; i < spawner.caches.Length; i++)
            {
                if (spawner.caches[i].prefab == prefab)
                {
                    objectCache = spawner.caches[i];
                }
            }
        }

        if (objectCache == null)
        {
            // With no spawner yet, or no cache for this prefab, a normal unpooled instance is
            // created.
            return (GameObject) Instantiate(prefab, position, rotation);
        }

        GameObject nextObjectInCache = objectCache.GetNextObjectInCache();
        nextObjectInCache.transform.position = position;
        nextObjectInCache.transform.rotation = rotation;
        nextObjectInCache.SetActiveRecursively(true);
        // Registering the object is what lets Destroy later see it as pooled rather than
        // destroying it.
        spawner.activeCachedObjects[nextObjectInCache] = true;
        return nextObjectInCache;
    }

    public static void Destroy(GameObject objectToDestroy)
    {
        if (spawner && spawner.activeCachedObjects.ContainsKey(objectToDestroy))
        {
            objectToDestroy.SetActiveRecursively(false);
            // The key stays in the table with false, so a reused object is still recognized as
            // pooled.
            spawner.activeCachedObjects[objectToDestroy] = false;
        }
        else
        {
            UnityEngine.Object.Destroy((UnityEngine.Object) objectToDestroy);
        }
    }

    public virtual void Main()
    {
    }
}
