/*
 * Shows the daily monthly-package panel with a scale animation. ConfigCurMonthPackage writes the
 * claimed days and the remaining days, candies and coins into the labels. Filling the labels is
 * separate from Show, so the text keeps whatever was last configured.
 */
using UnityEngine;

public class MonthPackageTodayTip : MonoBehaviour
{
    PopPackageLogic popPackageLogic;

    [SerializeField]
    TweenScale monthPackageTween;
    public UILabel text_hadGetMonthPackageDays;
    public UILabel text_remainderDays;
    public UILabel text_remainderCandys;
    public UILabel text_remainderCoins;

    public void Init(PopPackageLogic _popPackageLogic)
    {
        popPackageLogic = _popPackageLogic;
    }

    public void Show(bool _state)
    {
        gameObject.SetActive(_state);

        // The tween restarts only when the panel is being shown, not when it is hidden.
        if (_state)
        {
            monthPackageTween.ResetToBeginning();
            monthPackageTween.PlayForward();
        }
    }

    public void ConfigCurMonthPackage(int _hadGetMonthPackageDays, int _remainderDays,
                                            int _remainderCandys, int _remainderCoins)
    {
        ExMethod.SetText(text_hadGetMonthPackageDays, _hadGetMonthPackageDays);
        ExMethod.SetText(text_remainderDays, _remainderDays);
        ExMethod.SetText(text_remainderCandys, _remainderCandys);
        ExMethod.SetText(text_remainderCoins, _remainderCoins);
    }
}
