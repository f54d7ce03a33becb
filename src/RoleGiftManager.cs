public class RoleGiftManager : Singleton<RoleGiftManager>
{
    private RoleGiftManager() { }
}
