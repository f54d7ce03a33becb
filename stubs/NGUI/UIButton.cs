// Stand-in for NGUI's UIButton: a tappable button that runs its onClick list.
using System.Collections.Generic;

/// <summary>A button; a tap is <see cref="OnClick"/>, which runs <see cref="onClick"/> while the
/// button is enabled.</summary>
public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick is running.</summary>
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public bool isEnabled = true;

    public void OnClick()
    {
        if (!enabled || !isEnabled) return;
        UIButton before = current;
        current = this;
        EventDelegate.Execute(onClick);
        current = before;
    }
}
