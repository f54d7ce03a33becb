/// <summary>
/// Weapon kinds; the value indexes WeaponManager.PrefabLst.
/// </summary>
public enum WeaponType
{
    Dart,
}
