public class PKLogic
{
    private static PKLogic _pIns;
    public static PKLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new PKLogic();
            }
            return _pIns;
        }
    }

    public PKProgressInfo PKProgressInfoObj = new PKProgressInfo();

    /// <summary>
    /// The rival NPCs of the current PK, by type, and the one met now.
    /// </summary>
    public readonly System.Collections.Generic.IDictionary<int, PKCurNPC> CurNPCMap = new System.Collections.Generic.Dictionary<int, PKCurNPC>();
    public int NPCType;

    /// <summary>
    /// A new session starts with no PK rival met.
    /// </summary>
    public void Init()
    {
        CurNPCMap.Clear();
        NPCType = 0;
    }
}
