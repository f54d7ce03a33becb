using UnityEngine;

/// <summary>
/// The buy button and finger guide of an offer, set from the offer's gift state.
/// </summary>
public class StrategyView : MonoBehaviour
{
    [SerializeField]
    protected GameObject buyBtnObj;
    [SerializeField]
    protected GameObject fingerGuidObj;

    /// <summary>
    /// A gift in state NONE cannot be bought, so its button is hidden. The finger guide points at the
    /// button only when the player opened the offer, not when it popped by itself.
    /// </summary>
    public virtual void InitView(GIFT_STATE_TYPE _strategyState, bool _fingerGuid, bool _autoPop)
    {
        buyBtnObj.SetActive(_strategyState != GIFT_STATE_TYPE.NONE);
        fingerGuidObj.SetActive(_fingerGuid && !_autoPop && _strategyState != GIFT_STATE_TYPE.NONE);
    }

    protected string getBtnTxt(GIFT_STATE_TYPE _strategyState)
    {
        switch (_strategyState)
        {
            case GIFT_STATE_TYPE.BUY:
                return "立即购买";
            case GIFT_STATE_TYPE.DISCOUNT:
                return "特惠购买";
            default:
                return string.Empty;
        }
    }
}
