using UnityEngine;

/// <summary>
/// One road of the table CSV/RoadInfo: it runs along its local z axis and turns at m_TurnPoint into
/// road m_NextID.
/// </summary>
public class RoadInfo
{
    public int m_ID;
    public RoadType m_type;
    public float m_TurnPoint;
    public int m_NextID;

    /// <summary>
    /// True when the step of length _step that ended at _localPos (road space) crossed the turn point.
    /// </summary>
    public bool BReachTurnPoint(Vector3 _localPos, float _step)
    {
        return _localPos.z >= m_TurnPoint && _localPos.z - _step < m_TurnPoint;
    }
}
