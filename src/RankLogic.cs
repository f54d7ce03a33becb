public class RankLogic
{
    private static RankLogic _pIns;
    public static RankLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new RankLogic();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// Asks the server whether a contest runs, with its lists; offline the contest stays closed.
    /// </summary>
    public void Init()
    {
        Singleton<ServerLogic>.Instance.GetRankLstInfo(UserAccount.Instance.UID,
            _answer => Singleton<ClientRankLogic>.Instance.UpdateCurRankLst(LitJson.JsonMapper.ToObject(_answer.Split('|')[1]), false),
            _fail => UnityEngine.Debug.Log("Rank info not received: " + _fail));
    }
}
