/// <summary>
/// The VIP panel's buy button and finger guide.
/// </summary>
public class VipStrategyView : StrategyView
{
    /// <summary>
    /// At the top VIP level there is nothing left to buy; during the tutorial the tutorial's own
    /// finger guide is the only one.
    /// </summary>
    public void InitView(GIFT_STATE_TYPE _strategyState, bool _fingerGuid, bool _autoPop, VipRunningData _vipRunningData, bool _tutorialEnable)
    {
        bool canBuy = !_vipRunningData.IsMaxVipLevel;
        base.InitView(canBuy ? _strategyState : GIFT_STATE_TYPE.NONE, canBuy && _fingerGuid && !_tutorialEnable, _autoPop);
    }
}
