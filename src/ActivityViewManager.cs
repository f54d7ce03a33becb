/*
 * Shows the activity center's lines. A list of activities is handed in first, then each label
 * shows one activity's content, and labels past the list's end are hidden and emptied.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The activity center's list: one line per activity, hidden beyond the list.
/// </summary>
public class ActivityViewManager : MonoBehaviour
{
    private static ActivityViewManager _pIns;
    public static ActivityViewManager m_pIns
    {
        get
        {
            // Awake sets the instance; until then, this getter registers the panel by its prefab
            // name.
            if (_pIns == null)
            {
                UILogic.m_pIns.RegistPanel(PANEL_NAME.ACTIVITYCENTER_PANEL, "ActivityCenterPanel");
            }
            return _pIns;
        }
    }

    [SerializeField] private UILabel[] itemTxt;
    private IList<ActivityInfo> itemLst = new List<ActivityInfo>();

    void Awake()
    {
        _pIns = this;
    }

    /// <summary>
    /// Stores the list only; RefreshShow must follow for the labels to change.
    /// </summary>
    public void ShowMailInfo(IList<ActivityInfo> _items)
    {
        itemLst = _items;
    }

    public void RefreshShow()
    {
        for (int i = 0; i < itemTxt.Length; i++)
        {
            itemTxt[i].gameObject.SetActive(i < itemLst.Count);
            itemTxt[i].SetText(i < itemLst.Count ? itemLst[i].ActivityContent : string.Empty);
        }
    }
}
