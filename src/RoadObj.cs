using System;
using UnityEngine;

/// <summary>
/// A road built in the scene: its object and its id in the road table.
/// </summary>
[Serializable]
public class RoadObj
{
    public GameObject m_Obj;
    public int m_ID;
}
