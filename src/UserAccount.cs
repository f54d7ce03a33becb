using LitJson;

/// <summary>
/// The player's account on the game server, stored through LocalInfoLogic: the device's account id
/// (UID) once the device is registered, and the player's name once the player has registered.
/// </summary>
public class UserAccount : Singleton<UserAccount>
{
    private UserAccount() { }

    public bool IsRegisted
    {
        get { return LocalInfoLogic.m_pIns.GetInt("IsRegisted", 0) != 0; }
        set { LocalInfoLogic.m_pIns.SetInt("IsRegisted", value ? 1 : 0); }
    }

    public string UID
    {
        get { return LocalInfoLogic.m_pIns.GetString("UID", string.Empty); }
    }

    public string UserName
    {
        get { return LocalInfoLogic.m_pIns.GetString("UserName", string.Empty); }
    }

    public bool IsDeviceRegisted
    {
        get { return UID.Length > 0; }
    }

    /// <summary>
    /// The server's answer to the device's or the player's registration gives the account; a name in
    /// it means the player has registered.
    /// </summary>
    public void RegistDeviceSuccess(JsonData _account)
    {
        LocalInfoLogic.m_pIns.SetString("UID", (string)_account["uid"]);
        string name = _account.ContainsKey("name") ? (string)_account["name"] : string.Empty;
        LocalInfoLogic.m_pIns.SetString("UserName", name);
        IsRegisted = name.Length > 0;
    }
}
