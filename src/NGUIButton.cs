/// <summary>The project's button: NGUI's UIButton under the name the panels use.</summary>
public class NGUIButton : UIButton { }
