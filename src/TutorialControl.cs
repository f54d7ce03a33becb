public class TutorialControl
{
    private TutorialControl() { }
}
