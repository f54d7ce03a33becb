using System;

/// <summary>
/// Creates one T on first access, through its non-public constructor.
/// </summary>
public class Singleton<T> where T : class
{
    private static T _instance;

    protected Singleton() { }

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)Activator.CreateInstance(typeof(T), true);
            }
            return _instance;
        }
    }
}
