/// <summary>
/// The boxes held, as saved; a level run gives a box, so with every slot taken the player is warned first.
/// </summary>
public class BoxRunningInfo
{
    public const int MAX_BOX_COUNT = 4;

    public int BoxCount
    {
        get { return LocalInfoLogic.m_pIns.GetInt("BoxCount", 0); }
    }

    public bool IsFull
    {
        get { return BoxCount >= MAX_BOX_COUNT; }
    }
}
