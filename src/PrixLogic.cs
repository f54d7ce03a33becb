public class PrixLogic : Singleton<PrixLogic>
{
    private PrixLogic() { }

    public bool IsInRankModel;
    public bool IsInEndlessModel;

    /// <summary>
    /// The contest run is over: rank mode is left.
    /// </summary>
    public void GameFinish_Rank()
    {
        IsInRankModel = false;
    }

    /// <summary>
    /// The next run is an endless one, outside the contest.
    /// </summary>
    public void SwitchEndless()
    {
        IsInRankModel = false;
        IsInEndlessModel = true;
    }
}
