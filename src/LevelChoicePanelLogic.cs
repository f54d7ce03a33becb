using System;
using UnityEngine;

/// <summary>
/// The level-select panel with its showcase. While an award plays, the panel cannot be left.
/// </summary>
public class LevelChoicePanelLogic : MonoBehaviour
{
    private const float AWARD_ANIM_TIME = 1.3f;

    private static LevelChoicePanelLogic _pIns;
    public static LevelChoicePanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.CHOICELEVEL_PANEL, "LevelChoicePanel");
            }
            return _pIns;
        }
    }

    [SerializeField] private GameObject acceptAwardObj;
    [SerializeField] private UISprite acceptAwardIcon;
    [SerializeField] private UILabel acceptAwardNum;
    // A tip of its own, so it shows while the panel is hidden.
    private FullBoxWarningTip fullBoxTip;
    [SerializeField] private ShowcaseAwardItem[] showcaseItems;

    public bool CouldLeaveThisPanel { get; private set; }

    void Awake()
    {
        _pIns = this;
        CouldLeaveThisPanel = true;
        fullBoxTip = PopPackageLogic.m_pIns.RegistTip<FullBoxWarningTip>("FullBoxWarningTip");
        // Each showcase slot shows whether its award was taken, as saved.
        foreach (ShowcaseAwardItem item in showcaseItems)
        {
            item.Refurbish(false);
        }
    }

    /// <summary>
    /// Shows the award flying in and plays its sound.
    /// </summary>
    public void PlayAcceptAward(CURRENCY_TYPE _type, int _num)
    {
        CouldLeaveThisPanel = false;
        acceptAwardIcon.spriteName = _type == CURRENCY_TYPE.GEM ? "Icon_Candy" : "Icon_Gold";
        acceptAwardNum.SetText("+" + _num);
        acceptAwardObj.SetActive(true);
        SoundController.m_pIns.PlaySoundByName("GetAward");
        Invoke("acceptAwardEnd", AWARD_ANIM_TIME);
    }

    private void acceptAwardEnd()
    {
        acceptAwardObj.SetActive(false);
        CouldLeaveThisPanel = true;
    }

    /// <summary>
    /// The box slots are full: the player is warned; going on runs _yes.
    /// </summary>
    public void ShowFullBoxTip(Action _yes)
    {
        fullBoxTip.Show(_yes);
    }

    public void ShowOldFullBoxTip(Action _yes)
    {
        ShowFullBoxTip(_yes);
    }
}
