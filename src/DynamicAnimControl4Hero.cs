using UnityEngine;

/// <summary>
/// Plays a hero model's clips by name on its Animation.
/// </summary>
[RequireComponent(typeof(Animation))]
public class DynamicAnimControl4Hero : MonoBehaviour
{
    public bool isPlaying
    {
        get { return GetComponent<Animation>().isPlaying; }
    }

    public void Play(string _animName)
    {
        GetComponent<Animation>().Play(_animName);
    }

    public void CrossFade(string _animName)
    {
        GetComponent<Animation>().CrossFade(_animName);
    }
}
