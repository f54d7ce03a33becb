/*
 * Looks up suit resource paths in a CSV table that is parsed on first access and then cached.
 * GetSuitResourceInfo scans the rows for the first one whose role name resolves to the given type
 * and whose suit index matches, returning null if none does. GetTexName returns that row's texture
 * path.
 */
using LitJson;
using System.Collections.Generic;

public class SuitResourceManager
{
    private SuitResourceManager() { }

    IList<SuitResourcePath> suitResourceLst;

    public IList<SuitResourcePath> SuitResourceLst
    {
        get
        {
            if (null == suitResourceLst)
            {
                suitResourceLst = CSVTools.LoadAndAnalyse<SuitResourcePath>("CSV/SuitResourcesPath");
            }
            return suitResourceLst;
        }
    }

    public SuitResourcePath GetSuitResourceInfo(int _roleType, int _suitIndex)
    {
        SuitResourcePath rInfo = null;
        for (int i = 0; i < SuitResourceLst.Count; ++i)
        {
            if (GameLogicNew.RoleLogicNew.HeroType.GetTypeByName(SuitResourceLst[i].RoleTypeName) == _roleType)
            {
                if (SuitResourceLst[i].SuitIndex == _suitIndex)
                {
                    rInfo = SuitResourceLst[i];
                    break;
                }
            }
        }
        return rInfo;
    }

    public string GetTexName(int _roleType, int _suitIndex)
    {
        // Strips trailing CR and LF characters left from the CSV line; with no matching row, this
        // throws NullReferenceException.
        return GetSuitResourceInfo(_roleType, _suitIndex).TexPath.TrimEnd('\r', '\n');
    }
}
