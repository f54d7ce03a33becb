public class ClientRankLogic
{
    private ClientRankLogic() { }
}
