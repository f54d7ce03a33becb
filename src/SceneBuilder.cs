using UnityEngine;

/// <summary>
/// Builds the roads of the run; m_CurrentRoad is the road the camera and the role are on.
/// </summary>
public class SceneBuilder : MonoBehaviour
{
    public static SceneBuilder m_pIns = null;
    public RoadObj m_CurrentRoad;

    /// <summary>
    /// The kind of road the next run starts on.
    /// </summary>
    public RoadType FirstRoadType;

    void Awake()
    {
        m_pIns = this;
    }

    /// <summary>
    /// A run starts on the table's first road of FirstRoadType, where the role starts; the last run's
    /// road goes.
    /// </summary>
    public void BuildFirstRoad()
    {
        if (m_CurrentRoad != null)
        {
            Destroy(m_CurrentRoad.m_Obj);
        }
        int id = 1;
        while (RoadInfoManager.GetSingleton().GetRoadInfo(id).m_type != FirstRoadType)
        {
            id++;
        }
        m_CurrentRoad = new RoadObj { m_Obj = new GameObject("Road" + id), m_ID = id };
    }

    /// <summary>
    /// At a turn point: the role turns 90 degrees, and the next road is built from the turn point
    /// heading the new way, so the turn point just passed is no longer the current one.
    /// </summary>
    public void MoveToDirection(ROLE_ACTION _action)
    {
        Quaternion turn = Quaternion.AngleAxis(_action == ROLE_ACTION.ACTION_TURN_LEFT ? -90f : 90f, Vector3.up);
        Transform role = RoleControl.m_pIns.transform;
        role.rotation = role.rotation * turn;

        RoadInfo info = RoadInfoManager.GetSingleton().GetRoadInfo(m_CurrentRoad.m_ID);
        Transform road = m_CurrentRoad.m_Obj.transform;
        GameObject next = new GameObject("Road" + info.m_NextID);
        next.transform.position = road.TransformPoint(new Vector3(0f, 0f, info.m_TurnPoint));
        next.transform.rotation = road.rotation * turn;
        Destroy(road.gameObject);
        m_CurrentRoad = new RoadObj { m_Obj = next, m_ID = info.m_NextID };
    }
}
