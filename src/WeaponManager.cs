/*
 * Pools Weapon instances by WeaponType and persists across scene loads. GetWeapon reuses the first
 * pooled weapon of a type or instantiates its prefab. CollectWeapon deactivates a weapon and adds
 * it to its type's list, optionally after a delay that also resets it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class WeaponManager : MonoBehaviour {
	public static WeaponManager m_pIns = null;
	public List<GameObject> PrefabLst;
	private IDictionary<WeaponType, IList<Weapon>> weaponMap;

	void Awake(){
		m_pIns = this;
		DontDestroyOnLoad (gameObject);
	}

	void Start(){
		// weaponMap exists only after Start, so GetWeapon and CollectWeapon need Start to have
		// run.
		init ();
	}

	private void init(){
		weaponMap = new Dictionary<WeaponType, IList<Weapon>> ();
	}

	public Weapon GetWeapon(WeaponType _weaponType){
		// PrefabLst is indexed by the enum value, so its order must follow WeaponType.
		GameObject prefab = PrefabLst [(int)_weaponType];
		Weapon weapon = null;

		if (weaponMap.ContainsKey (_weaponType) && weaponMap[_weaponType] != null && weaponMap[_weaponType].Count > 0) {
			weapon = weaponMap[_weaponType][0];
			weaponMap[_weaponType].RemoveAt(0);
		}

		if (weapon == null) {
			GameObject weaponObj = (GameObject)Instantiate(prefab, Vector3.zero, prefab.transform.localRotation);
			weapon = weaponObj.GetComponent<Weapon>();
		}
		return weapon;
	}

	public void CollectWeapon(Weapon _weapon){
		if (!weaponMap.ContainsKey (_weapon.WeaponType)) {
			IList<Weapon> list = new List<Weapon>();
			list.Add(_weapon);
			weaponMap.Add(_weapon.WeaponType, list);
		} else {
			weaponMap[_weapon.WeaponType].Add(_weapon);
		}

		_weapon.gameObject.SetActive (false);
	}

	public void CollectWeapon(Weapon _weapon, float _timeDelay){
		Singleton<InvokeManager>.Instance.Invoke (_timeDelay, delegate {
			_weapon.Reset();
			CollectWeapon(_weapon);
		});
	}
}
