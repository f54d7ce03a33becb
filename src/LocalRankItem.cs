/// <summary>
/// A rival in the local rank, a row of CSV/LocalRank.
/// </summary>
public class LocalRankItem
{
    public int Score;
}
