using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The running role in the scene.
/// </summary>
public class RoleControl : MonoBehaviour
{
    public static RoleControl m_pIns = null;

    /// <summary>
    /// Obstacle tags and the HP a hit on each takes from the role.
    /// </summary>
    public static IDictionary<string, int> tagHitHpMap = new Dictionary<string, int>
    {
        { "Box", 1 },
        { "Barrier", 1 },
        { "Stone", 2 },
    };

    /// <summary>
    /// How the role moves now, e.g. a RoleMoveFollowPoint while it follows a road point.
    /// </summary>
    public object RoleMove;

    private Vector3 startPos;
    private Quaternion startRot;

    void Awake()
    {
        m_pIns = this;
        startPos = transform.localPosition;
        startRot = transform.localRotation;
        RoleRunLogic.m_pIns.ModelLogicObj.LoadModel(transform, GameRunningData.m_pIns.CurHeroType);
    }

    /// <summary>
    /// Puts the role back where the run starts, shown, so a new run begins there.
    /// </summary>
    public void Reset()
    {
        transform.localPosition = startPos;
        transform.localRotation = startRot;
        gameObject.SetActive(true);
    }
}
