using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses inactive copies of a prefab. A copy is free while it is inactive.
/// </summary>
public static class PoolManager
{
    static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    static List<GameObject> Pool(GameObject prefab)
    {
        if (!pools.ContainsKey(prefab))
        {
            pools[prefab] = new List<GameObject>();
        }
        // Copies destroyed by a scene load leave the pool.
        pools[prefab].RemoveAll(g => g == null);
        return pools[prefab];
    }

    public static void WarmPool(GameObject prefab, int size)
    {
        for (int i = 0; i < size; i++)
        {
            GameObject g = Object.Instantiate(prefab);
            g.SetActive(false);
            Pool(prefab).Add(g);
        }
    }

    public static GameObject SpawnObject(GameObject prefab)
    {
        GameObject g = Pool(prefab).Find(p => !p.activeSelf);
        if (g == null)
        {
            g = Object.Instantiate(prefab);
            Pool(prefab).Add(g);
        }
        g.SetActive(true);
        return g;
    }

    public static void ReleaseObject(GameObject g)
    {
        g.SetActive(false);
    }
}
