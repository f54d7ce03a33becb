public class PrixLogic : Singleton<PrixLogic>
{
    private PrixLogic() { }

    public bool IsInRankModel;
    public bool IsInEndlessModel;
}
