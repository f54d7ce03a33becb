public class UserAccount : Singleton<UserAccount>
{
    private UserAccount() { }
}
