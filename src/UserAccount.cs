public class UserAccount : Singleton<UserAccount>
{
    private UserAccount() { }

    public bool IsRegisted;
}
