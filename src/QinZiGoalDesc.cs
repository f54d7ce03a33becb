/// <summary>
/// How a parent-child goal is described; FinishStr heads the result on the finish panel.
/// </summary>
public class QinZiGoalDesc
{
    public string FinishStr;

    public QinZiGoalDesc(string _finishStr)
    {
        FinishStr = _finishStr;
    }
}
