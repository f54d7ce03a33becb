/*
 * Keeps the player's VIP level and the daily free revive and free PK-room counts derived from it,
 * saving each change through LocalInfoLogic. The constructor loads stored values while isInit is
 * set, so the setters neither write back nor refresh. After that, raising the level or a date
 * change calls RefreshCurVipInfo, which refills all counts from the VIP table and raises
 * OnVipEvent. Spending methods decrement a count through its setter, which saves it at once.
 */
using System;

public class VipRunningData
{
	private int curVipLevel;

	public int CurVipLevel
	{
        get
        {
            return curVipLevel;
        }
        private set
        {
            curVipLevel = value;
            // This is skipped during construction; otherwise loading the level would overwrite the
            // saved counts with fresh VIP values.
            if (!isInit)
            {
                LocalInfoLogic.m_pIns.SetInt("CurVipLevel", curVipLevel);
                RefreshCurVipInfo();
            }
        }
	}

	public bool IsMaxVipLevel
	{
		get {
			// GetMaxVipLevel is the table row count minus one, so a four-row table makes 3 the
			// maximum.
			return CurVipLevel == Singleton<VipManager>.Instance.GetMaxVipLevel();
		}
	}

	// 跑酷复活number
	private int freeReviveCount;
	// 免费进入PK场次
	private int freeCountPKRoom1;
	private int freeCountPKRoom2;
	private int freeCountPKRoom3;
	private int freeCountPKRoom4;

	private bool isInit = true;
	private VipRunningData()
	{
        isInit = true;
		CurVipLevel = LocalInfoLogic.m_pIns.GetInt("CurVipLevel", 0);
		for (int i = 0; i < 4; i++)
		{
            FreeReviveCount = LocalInfoLogic.m_pIns.GetInt("FreeReviveCount", 0);
			FreeCountPKRoom1 = LocalInfoLogic.m_pIns.GetInt("FreeCountPKRoom1", 0);
			FreeCountPKRoom2 = LocalInfoLogic.m_pIns.GetInt("FreeCountPKRoom2", 0);
			FreeCountPKRoom3 = LocalInfoLogic.m_pIns.GetInt("FreeCountPKRoom3", 0);
			FreeCountPKRoom4 = LocalInfoLogic.m_pIns.GetInt("FreeCountPKRoom4", 0);
		}

        isInit = false;

		// Each server date change refills the counts, which makes them daily allowances.
		ServerTimeManager.OnDateChangeEvent += onDateChangeEventHandler;
	}

    public void UpdateVipLevel()
    {
        // Capped at 3: level 2 becomes 3, is saved and triggers a refresh, while level 3 stays
        // unchanged and nothing is saved.
        if (CurVipLevel < 3)
        {
            CurVipLevel++;
        }
    }

    private void onDateChangeEventHandler(DateTime _newDate)
    {
        RefreshCurVipInfo();
    }

	/// <summary>
	/// Refreshs the current vip info.
	/// </summary>
	public void RefreshCurVipInfo()
	{
		// All four rooms get the same PKFreeCount; if no row matches the level, VipManager returns
		// a new default Vip.
		Vip vip = GetVipInfo();
		int freePk = vip.PKFreeCount;
		FreeCountPKRoom4 = freePk;
		FreeCountPKRoom3 = freePk;
		FreeCountPKRoom2 = freePk;
		FreeCountPKRoom1 = freePk;
		FreeReviveCount = vip.ReviveFreeCount;
		
		if (OnVipEvent != null)
		{
			OnVipEvent(vip);
		}
	}

	public int FreeReviveCount
	{
		get {
			return freeReviveCount;	
		}
		private set {
			freeReviveCount = value;
			if (!isInit)
			{
				LocalInfoLogic.m_pIns.SetInt("FreeReviveCount", freeReviveCount);
			}
		}
	}

	public int FreeCountPKRoom1
	{
		get {
			return freeCountPKRoom1;	
		}
		private set {
			freeCountPKRoom1 = value;
			if (!isInit)
			{
				LocalInfoLogic.m_pIns.SetInt("FreeCountPKRoom1", freeCountPKRoom1);
			}
		}
	}

	public int FreeCountPKRoom2
	{
		get {
			return freeCountPKRoom2;	
		}
		private set {
			freeCountPKRoom2 = value;
			if (!isInit)
			{
				LocalInfoLogic.m_pIns.SetInt("FreeCountPKRoom2", freeCountPKRoom2);
			}
		}
	}

	public int FreeCountPKRoom3
	{
		get {
			return freeCountPKRoom3;	
		}
		private set {
			freeCountPKRoom3 = value;
			if (!isInit)
			{
				LocalInfoLogic.m_pIns.SetInt("FreeCountPKRoom3", freeCountPKRoom3);
			}
		}
	}

	public int FreeCountPKRoom4
	{
		get {
			return freeCountPKRoom4;	
		}
		private set {
			freeCountPKRoom4 = value;
			if (!isInit)
			{
				LocalInfoLogic.m_pIns.SetInt("FreeCountPKRoom4", freeCountPKRoom4);
			}
		}
	}

	public bool CanRevive()
	{
		if (FreeReviveCount > 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Decrements and saves the count; CanRevive is the check that the count is above zero.
	/// </summary>
	public void FreeRevive()
	{
		FreeReviveCount -= 1;
	}

	public int GetcurRoomCount(int _RoomId)
	{
		// -1 marks an unknown room id, which also logs an error.
		int count = -1;
		switch (_RoomId)
		{
		case 1:
			count = FreeCountPKRoom1;
			break;
		case 2:
			count = FreeCountPKRoom2;
			break;
		case 3:
			count = FreeCountPKRoom3;
			break;
		case 4:
			count = FreeCountPKRoom4;
			break;
		default:
			UnityEngine.Debug.LogError("Pk Room Not Found!!");
			break;
		}
		
		return count;
	}

	/// <summary>
	/// This also spends an entry: a true result uses one free entry. For example, room 2 with 1
	/// left returns true and drops to 0, so the next call returns false. Unknown indices return
	/// false.
	/// </summary>
	public bool CanEnterPKRoomFree(int _roomIndex)
	{
		switch (_roomIndex)
		{
		case 1:
			if (FreeCountPKRoom1 > 0)
			{
				FreeCountPKRoom1 -= 1;
				return true;
			}
			break;
		case 2:
			if (FreeCountPKRoom2 > 0)
			{
				FreeCountPKRoom2 -= 1;
				return true;
			}
			break;
		case 3:
			if (FreeCountPKRoom3 > 0)
			{
				FreeCountPKRoom3 -= 1;
				return true;
			}
			break;
		case 4:
			if (FreeCountPKRoom4 > 0)
			{
				FreeCountPKRoom4 -= 1;
				return true;
			}
			break;
		}

		return false;
	}

	/// <summary>
	/// 获取当前VIP信息.
	/// </summary>
	/// <returns>The vip info.</returns>
	public Vip GetVipInfo()
	{
		return Singleton<VipManager>.Instance.GetVipByLevel(CurVipLevel);
	}

	public Vip GetVipInfo(int _add)
	{
		// At max level the offset is ignored and the current level's info is returned.
		if (IsMaxVipLevel)
		{
			return GetVipInfo();
		}
		return Singleton<VipManager>.Instance.GetVipByLevel(CurVipLevel + _add);
	}

	public static event Action<Vip> OnVipEvent;
}
