using UnityEngine;
using System;
using LitJson;

public class LoadControl : MonoBehaviour
{
    public static LoadControl m_pIns = null;

    void Awake()
    {
        m_pIns = this;

        // Caps rendering at 30 fps for the whole app.
        Application.targetFrameRate = 30;

        Main();
    }

    /// <summary>
    /// Runs from Awake: loads the archive and starts the rank, UI (the main menu) and PK logic.
    /// </summary>
    private void Main()
    {
        GameRunningData.m_pIns.InitArchiveLogic();

        RankLogic.m_pIns.Init();
        UILogic.m_pIns.Init();

        PKLogic.m_pIns.Init();
    }

    void Start()
    {
        RoadInfoManager.GetSingleton().Init();
        // The share code (bits of the share buttons shown) is a shipped setting.
        FinishPanelLogic.m_pIns.ShareCodeInit(Resources.Load<TextAsset>("ShareCode").text);
                
        // Registration is requested only once per device; success stores the account data.
        if (!UserAccount.Instance.IsDeviceRegisted)
        {
            Singleton<ServerLogic>.Instance.RegistDevice(registSuccess, registFail);
        }

        // Only the three-net channel's pay info is a PayThreeNet.
        if (PGIAPManager.sharedInstance.payChannel == PAY_CHANNEL.PC_THREENET)
        {
            PayThreeNet tmpPayThreeNet = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
            tmpPayThreeNet.UserIdInit();
        }
    }

    #region regist device
    void registSuccess(string _param)
    {
        // Expects a response shaped like "prefix|json". A string without '|' throws
        // IndexOutOfRange.
        JsonData _jd = JsonMapper.ToObject(_param.Split('|')[1]);
        UserAccount.Instance.RegistDeviceSuccess(_jd);
    }

    void registFail(string _param)
    {
        Debug.LogError("Regist Device Fail:\t" + _param);
    }
#endregion

    void Update()
    {
        Singleton<UIAtlasManager>.Instance.DriveUpdate(UILogic.m_pIns.CurPanelName == PANEL_NAME.OPTIONS_PANEL);

        Singleton<DailyLogLogic>.Instance.Popup(UILogic.m_pIns.CurPanelName == PANEL_NAME.INIT_PANEL);
    }

    void OnDestroy()
    {
        // Destroying the loader marks the forced upgrade tutorial as finished.
        Singleton<UpgradeTutorial>.Instance.FinishForceTutorial(true);
    }
}
