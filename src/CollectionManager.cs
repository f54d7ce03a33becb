using System;
using System.Collections.Generic;

/// <summary>
/// The items the player keeps between runs, one entry per kind.
/// </summary>
public class CollectionManager
{
    public readonly IDictionary<STUDY_ITEM_TYPE, PersistantCollectionItem> PersistantCollectionMap = new Dictionary<STUDY_ITEM_TYPE, PersistantCollectionItem>();

    public CollectionManager()
    {
        foreach (STUDY_ITEM_TYPE type in Enum.GetValues(typeof(STUDY_ITEM_TYPE)))
        {
            PersistantCollectionMap[type] = new PersistantCollectionItem(type);
        }
    }
}
