using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds through one AudioSource. Clips named by the UI are loaded from
/// Resources/Sound, or made blank when the art is missing.
/// </summary>
public class SoundController
{
    private static SoundController _pIns;
    public static SoundController m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new SoundController();
            }
            return _pIns;
        }
    }

    private AudioSource audioSource;
    private readonly IDictionary<string, AudioClip> clipMap = new Dictionary<string, AudioClip>();

    public void PlaySoundByName(string _name)
    {
        AudioClip clip;
        if (!clipMap.TryGetValue(_name, out clip))
        {
            clip = Resources.Load<AudioClip>("Sound/" + _name) ?? AudioClip.Create(_name, 1, 1, 44100, false);
            clipMap[_name] = clip;
        }
        PlaySound(clip);
    }

    public void PlaySound(AudioClip _clip)
    {
        if (_clip == null)
        {
            return;
        }
        if (audioSource == null)
        {
            GameObject go = new GameObject("SoundController");
            Object.DontDestroyOnLoad(go);
            audioSource = go.AddComponent<AudioSource>();
        }
        audioSource.PlayOneShot(_clip);
    }
}
