public class RoleGiftManager : Singleton<RoleGiftManager>
{
    private RoleGiftManager() { }

    public GIFT_STATE_TYPE EnableIronFaceGift;
    public GIFT_STATE_TYPE EnableGodnessGift;
    public GIFT_STATE_TYPE EnableGodGift;
    public bool EnableFingerGuid;
    public bool AllowEnterLevelWhenFull;
}
