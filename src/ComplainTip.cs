using UnityEngine;

/// <summary>
/// The complaint tip opened from the menu's complain button.
/// </summary>
public class ComplainTip : MonoBehaviour
{
    public void Show(bool _show)
    {
        gameObject.SetActive(_show);
    }
}
