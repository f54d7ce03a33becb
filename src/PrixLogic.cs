public class PrixLogic : Singleton<PrixLogic>
{
    private PrixLogic() { }
}
