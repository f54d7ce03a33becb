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

    public Transform CurModel { get; private set; }

    /// <summary>
    /// Takes the model as the one shown, upright at its own size.
    /// </summary>
    public void Reset(Transform _model)
    {
        CurModel = _model;
        _model.localRotation = Quaternion.identity;
        _model.localScale = Vector3.one;
    }
}
