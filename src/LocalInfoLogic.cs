/*
 * LocalInfoBase implements IDataSaveLoad by passing every get, set, has-key and delete call
 * straight to PGPlayerPrefs. Each method is virtual, so a subclass can send chosen keys to other
 * storage. LocalInfoLogic is the subclass that callers use, reached through a lazily created
 * singleton.
 */
using UnityEngine;

/// <summary>
/// 此类和附属类主要应用于本地记录数据和读取，需要继续创建子类去继承。
/// </summary>
public class LocalInfoBase : IDataSaveLoad
{
    public LocalInfoBase() { }

    #region IDataSaveLoad Members

    public virtual void SetInt(string _key, int _value)
    {
        PGPlayerPrefs.SetInt(_key, _value);
    }

    /// <summary>
    /// The default is handed through unchanged, and PGPlayerPrefs decides what counts as a missing
    /// key; the other getters work the same way.
    /// </summary>
    public virtual int GetInt(string _key, int _defaultValue)
    {
        return PGPlayerPrefs.GetInt(_key, _defaultValue);
    }

    public virtual void SetString(string _key, string _value)
    {
        PGPlayerPrefs.SetString(_key, _value);
    }

    public virtual string GetString(string _key, string _defaultValue)
    {
        return PGPlayerPrefs.GetString(_key, _defaultValue);
    }

    public virtual void SetFloat(string _key, float _value)
    {
        PGPlayerPrefs.SetFloat(_key, _value);
    }

    public virtual float GetFloat(string _key, float _defaultValue)
    {
        return PGPlayerPrefs.GetFloat(_key, _defaultValue);
    }

    public virtual bool HasKey(string _key)
    {
        return PGPlayerPrefs.HasKey(_key);
    }

    public virtual void DeleteKey(string _key)
    {
        PGPlayerPrefs.DeleteKey(_key);
    }

    /// <summary>
    /// This clears the whole PGPlayerPrefs store, not just keys written through this class.
    /// </summary>
    public virtual void DeleteAll()
    {
        PGPlayerPrefs.DeleteAll();
    }
    #endregion
}

public class LocalInfoLogic : LocalInfoBase
{
    #region 单例模式
    /// <summary>
    /// The private constructor leaves m_pIns as the only way to get an instance.
    /// </summary>
    private LocalInfoLogic() { }

    private static readonly object lockHelper = new object();

    private static LocalInfoLogic _pIns = null;

    /// <summary>
    /// This uses double-checked locking. The outer null test skips the lock once the instance
    /// exists. The inner test, inside the lock, stops two threads that both saw null from each
    /// building an instance.
    /// </summary>
    public static LocalInfoLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                lock (lockHelper)
                {
                    if (_pIns == null)
                        _pIns = new LocalInfoLogic();
                }
            }

            return LocalInfoLogic._pIns;
        }
        private set { }
    }
    #endregion
}
