public class GameUIController
{
    private static GameUIController _pIns;
    public static GameUIController m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new GameUIController();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// The run starts for real once the opening camera animation is over: the run's main panel comes in.
    /// </summary>
    public void RealStartGame()
    {
        UILogic.m_pIns.RegistPanel(PANEL_NAME.MAIN_PANEL, "MainPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.MAIN_PANEL);
    }
}
