using UnityEngine;

/// <summary>
/// Makes the particle effects; each is an object named after its EFFECT_TYPE.
/// </summary>
public class EffectFactory
{
    private static EffectFactory _pInstance;
    public static EffectFactory m_pInstance
    {
        get
        {
            if (_pInstance == null)
            {
                _pInstance = new EffectFactory();
            }
            return _pInstance;
        }
    }

    // How long an effect plays before an auto-destroyed one is removed.
    private const float EffectLife = 1f;

    public GameObject CreateEffect(EFFECT_TYPE _type, bool _autoDestroy)
    {
        GameObject effect = new GameObject(_type.ToString());
        if (_autoDestroy)
        {
            Object.Destroy(effect, EffectLife);
        }
        return effect;
    }

    public GameObject CreateEffect(EFFECT_TYPE _type, Vector3 _position, Quaternion _rotation, bool _autoDestroy)
    {
        GameObject effect = CreateEffect(_type, _autoDestroy);
        effect.transform.position = _position;
        effect.transform.rotation = _rotation;
        return effect;
    }
}
