using System.Collections.Generic;
using LitJson;

/// <summary>
/// The contest as the server last told it: whether one runs, its list, and the last contest's list.
/// </summary>
public class ClientRankLogic
{
    private ClientRankLogic() { }

    public class RankItem
    {
        public string Name;
        public int Score;
    }

    public bool BInActivity { get; private set; }
    public readonly List<RankItem> CurRankLst = new List<RankItem>();
    public readonly List<RankItem> LastRankLst = new List<RankItem>();

    /// <summary>
    /// Reads the server's rank answer; _append adds its entries to the current list (a further page)
    /// instead of replacing it.
    /// </summary>
    public void UpdateCurRankLst(JsonData _rankData, bool _append)
    {
        BInActivity = (bool)_rankData["activity"];
        if (!_append)
        {
            CurRankLst.Clear();
        }
        read(_rankData["rank"], CurRankLst);
        LastRankLst.Clear();
        read(_rankData["lastRank"], LastRankLst);
    }

    private static void read(JsonData _items, List<RankItem> _lst)
    {
        for (int i = 0; i < _items.Count; i++)
        {
            _lst.Add(new RankItem { Name = (string)_items[i]["name"], Score = (int)_items[i]["score"] });
        }
    }
}
