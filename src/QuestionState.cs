/// <summary>
/// Question panel states; only REGULATION shows the rules page.
/// </summary>
public enum QuestionState
{
    REGULATION,
}
