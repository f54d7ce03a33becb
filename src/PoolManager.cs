using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the objects spawned for a run so that they can all be cleared when it ends.
/// </summary>
public class PoolManager : Singleton<PoolManager>
{
    private readonly List<GameObject> pooled = new List<GameObject>();

    private PoolManager() { }

    public void Regist(GameObject _obj)
    {
        pooled.Add(_obj);
    }

    public void Destroy()
    {
        foreach (GameObject obj in pooled)
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
        pooled.Clear();
    }
}
