/// <summary>
/// Lazily made shared holder of the PK-mode flag, which the PK entrance panel sets when it opens.
/// </summary>
public class PKRunningLogic
{
    private static PKRunningLogic _pIns;
    public static PKRunningLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new PKRunningLogic();
            }
            return _pIns;
        }
    }

    public bool BeInPKModel;
}
