// Stand-in for NGUI's UIButton: a tappable button with its onClick list.
using System.Collections.Generic;

/// <summary>A button; a tap runs <see cref="onClick"/>.</summary>
public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
}
