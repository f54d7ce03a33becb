using System.Collections.Generic;
using System.Reflection;
using GameLogicNew.RoleLogicNew;

/// <summary>
/// The suit side of the character panel.
/// </summary>
public class SuitCharacterPanel
{
    private static SuitCharacterPanel _pIns;
    public static SuitCharacterPanel m_pInstance
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new SuitCharacterPanel();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// Role type to the role's name, as the HeroType members name them.
    /// </summary>
    public readonly IDictionary<int, string> RoleNameMap = new Dictionary<int, string>();

    private SuitCharacterPanel()
    {
        foreach (FieldInfo field in typeof(HeroType).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            RoleNameMap[(int)field.GetValue(null)] = field.Name;
        }
    }
}
