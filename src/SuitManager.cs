public class SuitManager : Singleton<SuitManager>
{
    private SuitManager() { }
}
