/// <summary>
/// The pages of the power-ups panel.
/// </summary>
public enum OptionItem
{
    Prop,
}
