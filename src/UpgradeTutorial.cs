public class UpgradeTutorial
{
    private UpgradeTutorial() { }
}
