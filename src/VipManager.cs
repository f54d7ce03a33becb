using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// VIP管理器.
/// </summary>
public class VipManager {
	private IList<Vip> vipLst;
	private IList<VipItems> vipItemsLst;

	private VipManager(){
		vipLst = CSVTools.LoadAndAnalyse<Vip>("CSV/VIP");
		vipItemsLst = CSVTools.LoadAndAnalyse<VipItems>("CSV/VIP_Items");
	}

	/// <summary>
	/// 根据VIp等级返回VIP信息.
	/// </summary>
	/// <returns>The level.</returns>
	/// <param name="_level">Level.</param>
	public Vip GetVipByLevel(int _level){
		for (int i = 0; i < vipLst.Count; i++) {
			if(vipLst[i].CurVipLevel == _level){
				return vipLst[i];
			}
		}

		// An unknown level yields a default Vip, never null.
		return new Vip();
	}

	/// <summary>
	/// Gets the max vip level.
	/// </summary>
	/// <returns>The max vip level.</returns>
	public int GetMaxVipLevel(){
		// This assumes levels run from 0 to Count-1, one row each.
		return vipLst.Count - 1;
	}

	/// <summary>
	/// 根据VIP升级返回对应转盘道具以及数量信息.
	/// </summary>
	/// <returns>The vip award.</returns>
	/// <param name="_vip">Vip.</param>
	public IDictionary<ChipCategory.ChipType, int> GetVipAward(Vip _vip){
		IDictionary<ChipCategory.ChipType, int> dic = new Dictionary<ChipCategory.ChipType, int> ();

		for (int i = 0; i < vipItemsLst.Count; i++) {
			if(vipItemsLst[i].Index == _vip.CurVipLevel){
				// Dictionary.Add throws if one level lists the same ChipType twice.
				dic.Add(vipItemsLst[i].ItemType, vipItemsLst[i].ItemCount);
			}
		}

		return dic;
	}
}
