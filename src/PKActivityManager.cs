public class PKActivityManager : Singleton<PKActivityManager>
{
    private PKActivityManager() { }
}
