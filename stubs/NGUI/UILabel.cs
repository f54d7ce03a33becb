// Stand-in for NGUI's UILabel: a widget that shows a text.
/// <summary>A widget showing a text.</summary>
public class UILabel : UIWidget
{
    public string text { get; set; } = "";
}
