public class UserAccount : Singleton<UserAccount>
{
    private UserAccount() { }

    /// <summary>
    /// The player's id, kept through LocalInfoLogic once the server gave one ("" before).
    /// </summary>
    public string UID
    {
        get { return LocalInfoLogic.m_pIns.GetString("UID", ""); }
    }
}
