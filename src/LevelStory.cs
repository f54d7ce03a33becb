using System.Collections.Generic;

/// <summary>
/// The dialogs of one level's story, shown one after another before the run starts.
/// </summary>
public class LevelStory
{
    private const float DialogSeconds = 2f;

    public readonly int LevelId;
    public readonly IList<string> Dialogs = new List<string>();
    public string CurDialog { get; private set; }

    public LevelStory(int _levelId)
    {
        LevelId = _levelId;
    }

    /// <summary>
    /// Shows dialog _index on the level's panel for DialogSeconds, then the next; after the last the
    /// story counts as played and the run really starts.
    /// </summary>
    public void StoryDialogLogic(int _index)
    {
        if (_index < Dialogs.Count)
        {
            CurDialog = Dialogs[_index];
            LevelInfoPanelLogic.m_pIns.StoryTxt.SetText(CurDialog);
            Singleton<InvokeManager>.Instance.Invoke(DialogSeconds, () => StoryDialogLogic(_index + 1));
            return;
        }
        CurDialog = null;
        LocalInfoLogic.m_pIns.SetInt(LevelStoryManager.PlayedKey(LevelId), 1);
        MainCameraAnimController.m_pIns.RealyStartGame();
    }
}
