/// <summary>
/// Tags of the running scene's objects.
/// </summary>
public class CommonStr : Singleton<CommonStr>
{
    /// <summary>
    /// Private, so the instance comes only through Singleton&lt;CommonStr&gt;.
    /// </summary>
    private CommonStr() { }

    /// <summary>
    /// These are readonly instance fields, read through the singleton; each must equal the tag set
    /// on the objects exactly, with the same case.
    /// </summary>
    public readonly string CarStr = "Car";
    public readonly string FlowerCarStr = "FlowerCar";
    public readonly string DeathStr = "Death";
    public readonly string Monster = "Monster";
    public readonly string BossWeaponStr = "BossWeapon";
    public readonly string PlayerStr = "Player";
    public readonly string RivalStr = "Rival";
    public readonly string BounceTrickStr = "BounceTrick";
    public readonly string AccelerateTrickStr = "AccelerateTrick";
    public readonly string DecelerateTrickStr = "DecelerateTrick";
}
