using System.Collections.Generic;

/// <summary>
/// The activities the activity center lists: the weekly periods, then the festival awards.
/// </summary>
public class ActivityItemManager
{
    private ActivityItemManager() { }

    public IList<ActivityInfo> ItemLst
    {
        get
        {
            List<ActivityInfo> items = new List<ActivityInfo>(ActivityLogic.m_pIns.WeeklyInfoLst);
            items.AddRange(ActivityLogic.m_pIns.FlashAwardInfoLst);
            return items;
        }
    }
}
