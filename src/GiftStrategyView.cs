/*
 * Sets up the base strategy view, then writes the button text that getBtnTxt returns for the gift
 * state.
 */
using UnityEngine;

public class GiftStrategyView : StrategyView
{
    [SerializeField]
    protected UILabel strategyCBtnTxt;

    public override void InitView(GIFT_STATE_TYPE _strategyState, bool _fingerGuid, bool _autoPop)
    {
        base.InitView(_strategyState, _fingerGuid, _autoPop);

        ExMethod.SetText(strategyCBtnTxt, getBtnTxt(_strategyState));
    }
}
