using LitJson;

public class ClientRankLogic
{
    private ClientRankLogic() { }

    /// <summary>
    /// True while a contest runs; then the current list is shown, else the last one.
    /// </summary>
    public bool BInActivity;

    public JsonData CurRankLst { get; private set; }

    public void UpdateCurRankLst(JsonData _rankLst, bool _isCur)
    {
        if (_isCur)
        {
            CurRankLst = _rankLst;
        }
    }
}
