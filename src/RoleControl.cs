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

    void Awake()
    {
        m_pIns = this;
    }
}
