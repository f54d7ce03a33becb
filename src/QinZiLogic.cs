using System.Collections.Generic;

public class QinZiLogic
{
    private static QinZiLogic _pIns;
    public static QinZiLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new QinZiLogic();
            }
            return _pIns;
        }
    }

    public bool IsInQinZiMode;
    /// <summary>
    /// The round being played, 1 or 2.
    /// </summary>
    public int CurrentGameNum = 1;
    public int CurrentGameResult;
    public QinZiChildInfo ChildInfo = new QinZiChildInfo();

    // The recorded result of each round played.
    private readonly List<int> gradeLst = new List<int>();

    /// <summary>
    /// True once round two has beaten round one's result, the silver mark.
    /// </summary>
    public bool IsExceedSilver { get; private set; }

    /// <summary>
    /// The better round: 1 or 2 (ties go to round two).
    /// </summary>
    public int FinallyWinner { get; private set; }

    public void WhetherExceed(int _value)
    {
        if (gradeLst.Count > 0 && _value > gradeLst[0])
        {
            IsExceedSilver = true;
        }
    }

    public void RecordGrades()
    {
        gradeLst.Add(CurrentGameResult);
    }

    public bool QinZiHaveFinishTwoGame()
    {
        return gradeLst.Count >= 2;
    }

    /// <summary>
    /// A new contest starts at round one with no grades.
    /// </summary>
    public void StartFirstGame()
    {
        gradeLst.Clear();
        CurrentGameNum = 1;
        CurrentGameResult = 0;
        IsExceedSilver = false;
    }

    public void StartSecondGame()
    {
        CurrentGameNum = 2;
        CurrentGameResult = 0;
        IsExceedSilver = false;
    }

    public void GetFinallyResult()
    {
        FinallyWinner = gradeLst[1] >= gradeLst[0] ? 2 : 1;
        QinZiResultPanelLogic.m_pIns.ShowModel(FinallyWinner);
    }
}
