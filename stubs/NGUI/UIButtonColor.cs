// Stand-in for NGUI's UIButtonColor: the tints a button takes in its states.
using UnityEngine;

/// <summary>The tints of a button: normal, hovered and pressed.</summary>
public class UIButtonColor : MonoBehaviour
{
    public Color defaultColor = Color.white;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
}
