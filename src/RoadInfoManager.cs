/*
 * Reads the road table on the first GetSingleton call and indexes its rows by m_ID. Init can
 * reload it, clearing first so ids missing from the new table disappear.
 */
using System.Collections.Generic;

/// <summary>
/// The road table (Resources/CSV/RoadInfo) by road id.
/// </summary>
public class RoadInfoManager
{
    private static RoadInfoManager _pIns;
    public static RoadInfoManager GetSingleton()
    {
        if (_pIns == null)
        {
            _pIns = new RoadInfoManager();
        }
        return _pIns;
    }

    private readonly IDictionary<int, RoadInfo> roadInfoMap = new Dictionary<int, RoadInfo>();

    private RoadInfoManager()
    {
        Init();
    }

    /// <summary>
    /// (Re)reads the road table.
    /// </summary>
    public void Init()
    {
        roadInfoMap.Clear();
        foreach (RoadInfo info in CSVTools.LoadAndAnalyse<RoadInfo>("CSV/RoadInfo"))
        {
            // The indexer lets a later row with a duplicate id overwrite the earlier one instead
            // of throwing.
            roadInfoMap[info.m_ID] = info;
        }
    }

    public RoadInfo GetRoadInfo(int _id)
    {
        return roadInfoMap.GetValueByKey(_id);
    }
}
