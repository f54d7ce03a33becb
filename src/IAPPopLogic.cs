/*
 * On start, logs the shop item map's value for PayType.Item9 as an error.
 */
using System.Collections.Generic;
using UnityEngine;

public class IAPPopLogic : MonoBehaviour {
    private void Start() {
        Debug.LogError("dsdsds:" + ExMethod.GetValueByKey<PayType, KeyValuePair<int,int>>(PayManager.m_pIns.ShopItemMap, PayType.Item9));
    }
}
