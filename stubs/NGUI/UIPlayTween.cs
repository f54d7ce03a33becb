// Stand-in for NGUI's UIPlayTween: the component that plays a tween on a tap; the game only switches it on and off.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
}
