using UnityEngine;

/// <summary>
/// Makes the particle effects, each from its prefab Resources/Effect/&lt;EFFECT_TYPE&gt; (a blank
/// object named after the type where the art is missing).
/// </summary>
public class EffectFactory
{
    private static EffectFactory _pIns;
    public static EffectFactory m_pInstance
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new EffectFactory();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// _inPool hands the effect to PoolManager, which clears it with the run; otherwise the caller
    /// destroys it.
    /// </summary>
    public GameObject CreateEffect(EFFECT_TYPE _type, bool _inPool)
    {
        Object prefab = Resources.Load("Effect/" + _type);
        GameObject effect = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject();
        effect.name = _type.ToString();
        if (_inPool)
        {
            PoolManager.Instance.Regist(effect);
        }
        return effect;
    }
}
