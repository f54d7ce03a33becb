using UnityEngine;

/// <summary>
/// The suit a hero model wears and the weapon it holds.
/// </summary>
public class HeroSuitManager : MonoBehaviour
{
    public int RoleType;
    public GameObject WeaponInHand;

    public CLOTH_INDEX_TYPE CurSuit = CLOTH_INDEX_TYPE.FIRST;

    public void SwitchWeaponInHand(bool _inHand)
    {
        WeaponInHand.SetActive(_inHand);
    }

    /// <summary>
    /// Back to the weapon state of the panel's opening.
    /// </summary>
    public void RestoreWeaponInHand(bool _inHand)
    {
        SwitchWeaponInHand(_inHand);
    }

    /// <summary>
    /// Wears the suit; _playAppear plays the model's appear clip, _restoreWeapon puts the weapon in
    /// hand for the fourth suit.
    /// </summary>
    public void ChangeSuit(CLOTH_INDEX_TYPE _index, bool _playAppear, bool _restoreWeapon)
    {
        CurSuit = _index;
        if (_playAppear)
        {
            GetComponent<DynamicAnimControl4Hero>().Play("Appear");
        }
        if (_restoreWeapon)
        {
            RestoreWeaponInHand(_index == CLOTH_INDEX_TYPE.FOURTH);
        }
    }
}
