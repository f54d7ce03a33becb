/*
 * A throwable weapon that a character holds and then throws along its running direction, damaging
 * what it hits. Init parents it to a hand with a kinematic body and a trigger collider, so it
 * follows without colliding. ThrowAway detaches it, turns physics and solid collisions on and
 * pushes it forward, and Reset returns it to the held, non-colliding state. Unity sends
 * OnCollisionEnter only for non-trigger colliders, so hits are handled only after a throw; most
 * hits end by deactivating the object.
 */
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
[RequireComponent(typeof (Rigidbody))]
public class Weapon : MonoBehaviour
{
	public WeaponType WeaponType;
	public GameObject WeaponSpecialEffect;
	public float Attack { get; private set; } //攻击力

	public Vector3 ForceDirect = new Vector3(0f,0f,10f);
	public float ForceValue = 200f;

	private Transform parentTrans;

	//出手对象
	public virtual void ThrowAway(object param = null)
	{
		this.gameObject.SetActive(true);
		WeaponSpecialEffect.SetActive (true);
		transform.localPosition = Vector3.zero;
		//父对象为空
		transform.parent = null;
		transform.localRotation = RoleControl.m_pIns.transform.rotation;
		//刚体不为空
		transform.rigidbody.isKinematic = false;
		//人物根据线路跑动速度施加武器抛出的力量
		float playerRot = RoleControl.m_pIns.transform.eulerAngles.y*Mathf.Deg2Rad;
		// On a curved route the heading is turned toward the follow point by the angle between the
		// role's forward and the direction to RotatePos.
		if (Singleton<RoadFollowPointManager>.Instance.CurFollowPoint4Role != null) {
			RoleMoveFollowPoint rmfp = RoleControl.m_pIns.RoleMove as RoleMoveFollowPoint;
			Vector3 direction = rmfp.RotatePos - RoleControl.m_pIns.transform.position;
			float cos = Vector3.Dot (RoleControl.m_pIns.transform.forward, direction) / direction.magnitude;
			// The turn's side is the sign of the cross product's y (positive to the right); Acos is in radians.
			playerRot += Mathf.Sign (Vector3.Cross (RoleControl.m_pIns.transform.forward, direction).y) * Mathf.Acos (cos);
		}

		// A unit heading scaled by 10 on the ground plane: a heading of 0 gives (0,0,10), and 90
		// degrees gives (10,0,0).
		float x = (float)(10d*System.Math.Sin(playerRot));
		float z = (float)(10d*System.Math.Cos(playerRot));
		// The push grows with run speed; with ForceValue 200 the factor is speed times 180.
		// Velocity is zeroed first so earlier motion does not add to it.
		ForceDirect = new Vector3(x, 0, z);
		//重置物体当前速度
		transform.rigidbody.velocity = Vector3.zero;
		//使物体立即获得一个绝对方向和力量的冲量
		transform.rigidbody.AddForce(ForceDirect*(SpeedManager.m_pIns.speed*(ForceValue-20)));

		//解锁碰撞器（允许碰撞）
		transform.collider.isTrigger = false;
	}

	//初始化方法
	public virtual void Init(Transform _parentTrans, float _attack)
	{
		// Reset first detaches the weapon and hides the effect, so a pooled weapon starts from the
		// held state before it is reparented.
		Reset();
		this.gameObject.SetActive(true);

		//设置父对象
		transform.parent = _parentTrans;
		//设置位置、角度
		transform.localPosition = Vector3.zero;
		transform.localEulerAngles = Vector3.zero;

		//设置刚体
		transform.rigidbody.isKinematic = true;
		//锁定碰撞器（不允许碰撞）
		transform.collider.isTrigger = true;

		Attack = _attack;

		parentTrans = _parentTrans;
	}

	//重置方法
	public virtual void Reset()
	{
		//取消父对象
		transform.parent = null;
		//设置刚体
		transform.rigidbody.isKinematic = true;
		//锁定碰撞器（不允许碰撞）
		transform.collider.isTrigger = true;
		//隐藏特效
		WeaponSpecialEffect.SetActive (false);
	}


	public virtual void  OnCollisionEnter (Collision collisionInfo)//碰撞体进入这个刚体的碰撞中
	{
		//障碍物
		if (RoleControl.tagHitHpMap.ContainsKey (collisionInfo.transform.tag) || collisionInfo.transform.tag.StartsWith(CommonStr.Instance.CarStr) || collisionInfo.transform.tag.StartsWith(CommonStr.Instance.FlowerCarStr)) {
			//盒子碎裂的特效
			GameObject fragmentObj = EffectFactory.m_pInstance.CreateEffect(EFFECT_TYPE.EFFECT_HIT_OBSTACLE, collider.transform.position + new Vector3(0, 0, -0.5f), Quaternion.identity,false);
			Destroy (fragmentObj, 1f);
			this.gameObject.SetActive(false);
		}
		//boss
		else if (collisionInfo.transform.CompareTag (CommonStr.Instance.DeathStr)) {
			BossLogicManager.m_pIns.CurBossLogic.BeAttack((int)Attack);
			this.gameObject.SetActive(false);
		}
		//monster
		else if (collisionInfo.transform.CompareTag (CommonStr.Instance.Monster)) {
			ChestMonsterLogicManager.m_pIns.CurChestMonsterLogic.BeAttack((int)Attack);
			this.gameObject.SetActive(false);
		}
		//bossweapon
		else if (collisionInfo.collider.CompareTag(CommonStr.Instance.BossWeaponStr)) {
			collisionInfo.transform.GetComponent<BossWeapon>().BeHit(0);
			this.gameObject.SetActive(false);
		} // 和可以出手武器抛出的物体碰撞
		else if (collisionInfo.collider.CompareTag (CommonStr.Instance.PlayerStr)) {
			// Toggling the collider off and on keeps the weapon active instead of deactivating it
			// after it touches the player.
			collider.enabled = false;
			collider.enabled = true;
		} else if (collisionInfo.collider.CompareTag (CommonStr.Instance.RivalStr)) {
			// Further contacts with this rival are ignored, so one throw damages it once. Damage
			// is Attack/5 times 0.8 to 1.2, truncated, plus 3; Attack 50 gives 11 to 15.
			Physics.IgnoreCollision(this.collider, collisionInfo.collider);
			PKControl pKControl = (PKControl)collisionInfo.gameObject.GetComponent (typeof(PKControl));
			pKControl.BeAttack ((int)(Attack / 5 * Random.Range (0.8f, 1.2f)) + 3);

			GameObject fragmentObj = EffectFactory.m_pInstance.CreateEffect (EFFECT_TYPE.EFFECT_HIT_OBSTACLE, transform.position + new Vector3(0, 0, -0.5f), Quaternion.identity, false);
			Destroy (fragmentObj, 1f);
			this.gameObject.SetActive (false);
		} //和trigger碰到时关掉武器
		else if (collisionInfo.transform.tag.StartsWith("TriggerEnter")) {
			this.gameObject.SetActive(false);
		}
		else if( collisionInfo.transform.CompareTag(CommonStr.Instance.BounceTrickStr)
		|| collisionInfo.transform.CompareTag(CommonStr.Instance.AccelerateTrickStr)
		|| collisionInfo.transform.CompareTag(CommonStr.Instance.DecelerateTrickStr) ) {
			// Trick pads are excluded from collision so the weapon passes through them.
			Physics.IgnoreCollision(collisionInfo.collider, this.collider);
		}

		//防止武器返回打到自己
		AnimaController ac = collisionInfo.transform.GetComponent<AnimaController>();
		// This check runs after the tag chain on every collision, so an object with an
		// AnimaController is damaged at the first contact point and the weapon is deactivated
		// whichever branch ran.
		if (ac != null) {

			if (ac.Character != null) {
				ac.Character.Damage((int)Attack, collisionInfo.contacts[0].point);
			}
		
			this.gameObject.SetActive(false);
		}
	}
}
