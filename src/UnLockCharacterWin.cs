using UnityEngine;

/// <summary>
/// The hero-unlock window; leaving the menu closes it.
/// </summary>
public class UnLockCharacterWin : MonoBehaviour
{
    private static UnLockCharacterWin _pIns;
    public static UnLockCharacterWin m_pInstance
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = PopPackageLogic.m_pIns.RegistTip<UnLockCharacterWin>("UnLockCharacterWin");
            }
            return _pIns;
        }
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }
}
