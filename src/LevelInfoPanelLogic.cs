using UnityEngine;

/// <summary>
/// The chosen level's panel: its start button starts the level's run, and the level's story is told
/// on it before the run.
/// </summary>
public class LevelInfoPanelLogic : MonoBehaviour
{
    private static LevelInfoPanelLogic _pIns;
    public static LevelInfoPanelLogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.LEVELINFO_PANEL, "LevelInfoPanel");
            }
            return _pIns;
        }
    }

    public UILabel StoryTxt;

    void Awake()
    {
        _pIns = this;
    }

    /// <summary>
    /// Starts the run as the character panel's start does; the level was set up when the panel came in.
    /// </summary>
    public void Invoke_StartGame()
    {
        SoundController.m_pIns.PlaySoundByName("Button");
        CharacterPanelLogic.m_pIns.StartRun();
    }
}
