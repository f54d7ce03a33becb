/*
 * Forwards the discount IronFaceMan buy and close buttons to PayManager and PopPackageLogic.
 */
using UnityEngine;

public class IronFaceDiscountTip : MonoBehaviour
{
    public void Invoke_BuyDisIronMan()
    {
        PayManager.m_pIns.Invoke_BuyDisIronMan();
    }

    public void Invoke_CloseDiscountIconFacePackage()
    {
        PopPackageLogic.m_pIns.Invoke_CloseDiscountIconFacePackage();
    }
}
