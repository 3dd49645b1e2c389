using System;
using UnityEngine;

/// <summary>
/// A pool of cacheSize inactive copies of prefab for Spawner: Initialize makes them, and
/// GetNextObjectInCache hands out the next one that is not in use, or, when all are, the oldest.
/// </summary>
[Serializable]
public class ObjectCache
{
    public GameObject prefab;

    public int cacheSize = 10;

    private GameObject[] objects;

    private int cacheIndex;

    public void Initialize()
    {
        objects = new GameObject[cacheSize];
        for (int i = 0; i < cacheSize; i++)
        {
            objects[i] = (GameObject) UnityEngine.Object.Instantiate(prefab);
            objects[i].SetActiveRecursively(false);
            objects[i].name = objects[i].name + i;
        }
    }

    public GameObject GetNextObjectInCache()
    {
        for (int i = 0; i < cacheSize && objects[cacheIndex].active; i++)
        {
            cacheIndex = (cacheIndex + 1) % cacheSize;
        }

        // Every object is in use: the one at cacheIndex, the oldest handed out, is taken back.
        GameObject obj = objects[cacheIndex];
        if (obj.active)
        {
            Debug.LogWarning("Spawn of " + prefab.name + " exceeds cache size of " + cacheSize + "! Reusing already active object.", obj);
            Spawner.Destroy(obj);
        }

        cacheIndex = (cacheIndex + 1) % cacheSize;
        return obj;
    }
}
