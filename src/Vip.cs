/// <summary>
/// One row of the VIP table (CSV/VIP): what a VIP level gives each day.
/// </summary>
public class Vip
{
    public int CurVipLevel;
    public int PKFreeCount;
    public int ReviveFreeCount;
    public float UPCoinRate4Show;
}
