using UnityEngine;

/// <summary>
/// The role's current hero model: m_CurrentAnimEvent is the component on it that takes its
/// animation events, where effects of the model are placed.
/// </summary>
public class RoleLogic
{
    private static RoleLogic _pIns;
    public static RoleLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RoleLogic();
            }
            return _pIns;
        }
    }

    public Component m_CurrentAnimEvent;
}
