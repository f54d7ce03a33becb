/*
 * Wraps Unity's PlayerPrefs so that every setter writes to disk at once through PlayerPrefs.Save.
 * Every getter reads straight through and returns the caller's default when the key is absent.
 */
using UnityEngine;

/// <summary>
/// The game's access to PlayerPrefs; every value is saved as soon as it is set.
/// </summary>
public static class PGPlayerPrefs
{
    public static void SetInt(string _key, int _value)
    {
        PlayerPrefs.SetInt(_key, _value);
        // Saving on each set keeps the value even if the game stops before a normal quit, at the
        // cost of one disk write per call.
        PlayerPrefs.Save();
    }

    public static int GetInt(string _key, int _defaultValue)
    {
        return PlayerPrefs.GetInt(_key, _defaultValue);
    }

    public static void SetString(string _key, string _value)
    {
        PlayerPrefs.SetString(_key, _value);
        PlayerPrefs.Save();
    }

    public static string GetString(string _key, string _defaultValue)
    {
        return PlayerPrefs.GetString(_key, _defaultValue);
    }

    public static void SetFloat(string _key, float _value)
    {
        PlayerPrefs.SetFloat(_key, _value);
        PlayerPrefs.Save();
    }

    public static float GetFloat(string _key, float _defaultValue)
    {
        return PlayerPrefs.GetFloat(_key, _defaultValue);
    }

    public static bool HasKey(string _key)
    {
        return PlayerPrefs.HasKey(_key);
    }

    public static void DeleteKey(string _key)
    {
        // No Save follows here, so the removal is written by the next Save, such as the next
        // setter call.
        PlayerPrefs.DeleteKey(_key);
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
