public class TutorialControl
{
    private TutorialControl() { }

    public bool IsTutorialEnable;
}
