/// <summary>
/// How many of one kind of item the player has, saved through LocalInfoLogic.
/// </summary>
public class PersistantCollectionItem
{
    private readonly STUDY_ITEM_TYPE type;

    public PersistantCollectionItem(STUDY_ITEM_TYPE _type)
    {
        type = _type;
    }

    public int ItemCount
    {
        get { return LocalInfoLogic.m_pIns.GetInt("Collection" + type, 0); }
        set { LocalInfoLogic.m_pIns.SetInt("Collection" + type, value); }
    }
}
