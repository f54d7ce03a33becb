using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches the full-screen panels. Each panel is made once from its prefab; BringIn hides the
/// current panel and shows the new one, and PushPanel records the panel to come back to.
/// </summary>
public class UILogic
{
    private static UILogic _pIns;
    public static UILogic m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new UILogic();
            }
            return _pIns;
        }
    }

    private readonly IDictionary<PANEL_NAME, GameObject> panelMap = new Dictionary<PANEL_NAME, GameObject>();
    private readonly List<PANEL_NAME> panelHistory = new List<PANEL_NAME>();

    public PANEL_NAME CurPanelName { get; private set; }

    /// <summary>
    /// Brings in the main menu, the first screen of the game. The character panel is made with it, as
    /// the menu's routes bring it in directly.
    /// </summary>
    public void Init()
    {
        RegistPanel(PANEL_NAME.CHARACTER_PANEL, "CharacterPanel");
        RegistPanel(PANEL_NAME.INIT_PANEL, "InitPanel");
        BringIn(PANEL_NAME.INIT_PANEL);
    }

    /// <summary>
    /// Makes the panel from Resources/<_prefabName> the first time; it wakes, then stays hidden
    /// until brought in.
    /// </summary>
    public void RegistPanel(PANEL_NAME _name, string _prefabName)
    {
        if (panelMap.ContainsKey(_name) && panelMap[_name] != null)
        {
            return;
        }
        GameObject panel = (GameObject)Object.Instantiate(Resources.Load(_prefabName));
        panel.name = _prefabName;
        panelMap[_name] = panel;
        if (CurPanelName != _name)
        {
            panel.SetActive(false);
        }
    }

    public GameObject GetPanel(PANEL_NAME _name)
    {
        GameObject panel;
        return panelMap.TryGetValue(_name, out panel) ? panel : null;
    }

    public void BringIn(PANEL_NAME _name)
    {
        GameObject current = GetPanel(CurPanelName);
        if (current != null && CurPanelName != _name)
        {
            current.SetActive(false);
        }
        CurPanelName = _name;
        GameObject panel = GetPanel(_name);
        if (panel != null)
        {
            panel.SetActive(true);
        }
    }

    public void PushPanel(PANEL_NAME _name)
    {
        panelHistory.Add(_name);
    }

    /// <summary>
    /// Goes back to the panel pushed last; with no history the current panel stays.
    /// </summary>
    public void BringLastPanelIn()
    {
        if (panelHistory.Count == 0)
        {
            return;
        }
        PANEL_NAME last = panelHistory[panelHistory.Count - 1];
        panelHistory.RemoveAt(panelHistory.Count - 1);
        BringIn(last);
    }

    public void ResetPanelHistory()
    {
        panelHistory.Clear();
    }

    /// <summary>
    /// Hides the running screen's item bar, if the main panel is made.
    /// </summary>
    public void HideItemProgress()
    {
        GameObject main = GetPanel(PANEL_NAME.MAIN_PANEL);
        if (main != null)
        {
            main.GetComponent<MainPanelLogic>().ItemProgressObj.SetActive(false);
        }
    }

    /// <summary>
    /// Leaves the run's screens: the current panel is hidden and the run's back history dropped.
    /// </summary>
    public void ExPanel()
    {
        GameObject current = GetPanel(CurPanelName);
        if (current != null)
        {
            current.SetActive(false);
        }
        CurPanelName = PANEL_NAME.NONE;
        ResetPanelHistory();
    }
}
