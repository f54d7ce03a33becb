using UnityEngine;

/// <summary>
/// The hero model shown on the panels.
/// </summary>
public class RoleModel
{
    private static RoleModel _pIns;
    public static RoleModel m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RoleModel();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// Stands the model shown upright at its own size.
    /// </summary>
    public void Reset(Transform _model)
    {
        _model.localRotation = Quaternion.identity;
        _model.localScale = Vector3.one;
    }
}
