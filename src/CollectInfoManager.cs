/*
 * Collects gameplay and purchase analytics and forwards them to the Umeng and TalkingData SDKs.
 * Awake registers a single persistent instance. Start then waits for PGIAPManager and its pay
 * info, starts each enabled SDK and hooks the billing start and finish events. The static report
 * methods each build a string dictionary, usually keyed with the device id, and pass it to
 * onEvent. onEvent sends only on Android and reads the enable flags through the static instance,
 * so it needs Awake to have run. One-time events are tracked with flags kept in PlayerPrefs or
 * LocalInfoLogic, and pause, resume and quit end or restart the SDK sessions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CollectInfoManager : MonoBehaviour
{
    #region 变量定义
    /// <summary>
    /// Set in Awake; every static method that reads an enable flag goes through it, so those calls
    /// need this component to have awoken first.
    /// </summary>
    public static CollectInfoManager instance;

    /// <summary>
    /// The enable flags choose which SDKs are started and receive events; the test flags switch to
    /// the test app key or id, and for Umeng also tag the channel id.
    /// </summary>
    public bool enableUMeng;
    public bool useUMengTest;

    public bool enableTalkingData;
    public bool useTalkingDataTest;

    public bool enableLog;

    /// <summary>
    /// Filled from SystemInfo.deviceUniqueIdentifier at the top of Start, so events sent before
    /// then carry an empty DeviceID; it also prefixes the PlayerPrefs key that marks a device's
    /// first payment.
    /// </summary>
    public static string deviceId = string.Empty;

    /// <summary>
    /// Bucket boundaries for GetDistanceDesc and GetDJSDistance; both scans return at the first
    /// boundary above the distance, so each list must stay in ascending order.
    /// </summary>
    IList<int> distanceLst;
    IList<int> DJSdistanceLst;
    #endregion

    #region 初始化
    /// <summary>
    /// Sets the default flags and both boundary lists; enableTalkingData and enableLog are not set
    /// here.
    /// </summary>
    public CollectInfoManager()
    {
        enableUMeng = true;
        useUMengTest = true;

        useTalkingDataTest = true;

        // Twelve boundaries from 500 to 20000 give thirteen buckets: 0-500, 500-1000, then steps
        // up to 10000-20000, and 20000+.
        IList<int> intLst = new List<int>();
        intLst.Add(500);
        intLst.Add(1000);
        intLst.Add(2000);
        intLst.Add(3000);
        intLst.Add(4000);
        intLst.Add(5000);
        intLst.Add(6000);
        intLst.Add(7000);
        intLst.Add(8000);
        intLst.Add(9000);
        intLst.Add(10000);
        intLst.Add(20000);
        distanceLst = intLst;


        // Six boundaries from 10000 to 20000 in steps of 2000, so every distance below 10000 falls
        // into the single DJSDistance_0-10000 bucket.
        intLst = new List<int>();
        intLst.Add(10000);
        intLst.Add(12000);
        intLst.Add(14000);
        intLst.Add(16000);
        intLst.Add(18000);
        intLst.Add(20000);
        DJSdistanceLst = intLst;

    }

    void Awake()
    {
        // DontDestroyOnLoad keeps this object, and with it the static instance, alive across scene
        // loads.
        instance = this;

        GameObject.DontDestroyOnLoad(gameObject);
    }

    IEnumerator Start()
    {
        deviceId = SystemInfo.deviceUniqueIdentifier;
        if (!CheckPlatformIsOK()) yield return null;

        // 等PGIAPManager管理类先初始化完成
        while (PGIAPManager.sharedInstance == null || PGIAPManager.sharedInstance.payInfo == null)
        {
            // Polls about once per frame until the pay manager and its pay info exist, because
            // both SDK setups read the pay channel from them.
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // 初始化UMeng
        if (enableUMeng)
        {
            InitUMeng();
        }

        // 初始化TalkingData
        if (enableTalkingData)
        {
            InitTalkingData();
        }

        // IAP委托
        PGIAPManager.OnBillingStart += ClickIAP;
        // ClickIAP and FinishIAP are subscribed only after the SDKs have been started, so billing
        // events raised before this point do not reach these handlers.
        PGIAPManager.OnBillingFinished += FinishIAP;

        yield return new WaitForSeconds(5);
    }

    /// <summary>
    /// 支付渠道区分U盟测试包
    /// </summary>
    void InitUMeng()
    {
        if (PGIAPManager.sharedInstance == null || PGIAPManager.sharedInstance.payInfo == null)
            return;

        // Umeng's channel id is the pay manager's channel name; in test mode it is wrapped, so a
        // channel named Foo reports as MS_Foo_Test.
        string appKey = "YOUR_UMENG_APP_KEY";
        string channelId = string.Empty + PGIAPManager.sharedInstance.GetChannelName();
        if (useUMengTest)
        {
            appKey = "YOUR_UMENG_TEST_APP_KEY";
            channelId = "MS_" + channelId + "_Test";
        }
        // OnApplicationPause later passes Analytics.AppKey and Analytics.ChannelId back to Umeng
        // on resume.
        Umeng.Analytics.StartWithAppKeyAndChannelId(appKey, channelId);
        Umeng.Analytics.SetLogEnabled(enableLog);
    }

    /// <summary>
    /// 支付渠道区分TalkingData测试包
    /// </summary>
    void InitTalkingData()
    {
        if (PGIAPManager.sharedInstance == null || PGIAPManager.sharedInstance.payInfo == null)
            return;

        string appId = "YOUR_TALKINGDATA_APP_ID";
        string channelId = string.Empty;
        // The TalkingData channel is the three-net pay info's own channel id, the fixed name
        // Apple, or otherwise the pay manager's channel name; the cast to PayThreeNet is made only
        // on the three-net channel.
        if (PGIAPManager.sharedInstance.payChannel == PAY_CHANNEL.PC_THREENET)
        {
            PayThreeNet payThreeNet = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
            channelId = payThreeNet.GetChannelID();
        }
        else if (PGIAPManager.sharedInstance.payChannel == PAY_CHANNEL.PC_APPLE)
        {
            channelId = "Apple";
        }
        else
        {
            channelId = string.Empty + PGIAPManager.sharedInstance.GetChannelName();
        }
        if (useTalkingDataTest)
        {
            appId = "YOUR_TALKINGDATA_TEST_APP_ID";
        }

        // Any exception from starting TalkingData or setting the account is swallowed, so a
        // failure here never reaches Start or OnApplicationPause.
        try
        {
            TalkingDataGA.OnStart(appId, channelId);

            // The account is TalkingData's own device id, marked anonymous.
            TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            account.SetAccountType(AccountType.ANONYMOUS);
        }
        catch (System.Exception)
        {

        }
    }

    // Android和iOS平台，所有页面跳转都是通过进入退出游戏完成，孤立页面统计不能满足需求。TA依赖于Application.OnResume和Application.OnPause
    void OnApplicationPause(bool pause)
    {
        // A pause ends both sessions and a resume restarts them; TalkingData is started again
        // through InitTalkingData, which repeats the account setup and returns early if the pay
        // manager is not ready.
        if (pause)
        {
            if (enableUMeng)
            {
                Umeng.Analytics.onPause();
            }

            if (enableTalkingData)
            {
                TalkingDataGA.OnEnd();
            }
        }
        else
        {
            if (enableUMeng)
            {
                Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
            }

            if (enableTalkingData)
            {
                InitTalkingData();
            }
        }
    }

    void OnDestroy()
    {
        
    }

    // 应用退出
    void OnApplicationQuit()
    {
        // Closes the Umeng process session and ends the TalkingData session before exit.
        if (enableUMeng)
        {
            Umeng.Analytics.onKillProcess();
        }

        if (enableTalkingData)
        {
            TalkingDataGA.OnEnd();
        }
    }
    #endregion

    #region 统计入口
    // 打开应用事件
    public static void OpenApplication(params string[] strs)
    {
        Log("OpenApplication Call");
        if (!CheckPlatformIsOK()) return;

        // A stored PlayerID sends OpenApplication on every launch. Without one, only the first
        // launch sends FirstStartGame, marked by moving FirstStartGame from the -1 default to 1.
        // Later launches without a PlayerID send nothing.
        if (PlayerPrefs.GetString("PlayerID", string.Empty) != string.Empty)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("PlayerID", PlayerPrefs.GetString("PlayerID"));
            onEvent("OpenApplication", dic);
        }
        else
        {
            if (PlayerPrefs.GetInt("FirstStartGame", -1) == -1)
            {
                PlayerPrefs.SetInt("FirstStartGame", 1);

                //如果第一次启动
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("DeviceID", deviceId);
                onEvent("FirstStartGame", dic);
            }
        }

        // The extra strings are only joined for the log and are never sent.
        Log("OpenApplication:" + StringArray2String(strs));
    }

    // 点击购买
    public static void ClickIAP(PayItem payItem)
    {
        if (!CheckPlatformIsOK()) return;

        if (payItem == null)
        {
            Log("PayClick's payItem is null!");
            return;
        }

        // The item number is always 1, and the price is the item's cash turned into a string.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("OrderID", payItem.orderId);
        dic.Add("ItemName", payItem.name);
        dic.Add("ItemPrice", string.Empty + payItem.cash);
        dic.Add("ItemNumber", string.Empty + 1);
        onEvent("Click_RMB_IAP", dic);

        // TD支付请求
        if (instance.enableTalkingData)
        {
            // 游戏帐号(account),  物品名(item), 物品数量(amount), 币种(unit), 游戏开始时已有的币的量(startBalance), 所使用的充值卡或者充值渠道(lastChargeType)
            TDGAVirtualCurrency.OnChargeRequest(payItem.orderId, payItem.name, payItem.cash, "CNY", 0, "SMS");
        }

        Log("PayClick:" + payItem.Description());

        // Reports id 8 with the item name through OnSelfItem, which returns without effect off the
        // three-net channel.
        instance.OnSelfItem("8", payItem.name);
    }

    // 完成购买
    public static void FinishIAP(PayItem payItem, bool success)
    {
        // Failed or null purchases return before anything is sent, so only successful purchases
        // are counted.
        if (!CheckPlatformIsOK()) return;

        if (!success)
        {
            Log("FinishIAP is fail!");
            return;
        }

        if (payItem == null)
        {
            Log("FinishIAP's payItem is null!");
            return;
        }

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("OrderID", payItem.orderId);
        dic.Add("ItemName", payItem.name);
        dic.Add("ItemPrice", string.Empty + payItem.cash);
        dic.Add("ItemNumber", string.Empty + 1);
        onEvent("Finish_RMB_IAP", dic);

        bool isFirst = false;
        // The first successful purchase on this device moves deviceId + UPU from the -1 default to
        // 999 and also sends UniquePayingUser with the same attributes; isFirst carries this to
        // the id 11 report at the end.
        if (PlayerPrefs.GetInt(deviceId + "UPU", -1) == -1)
        {
            PlayerPrefs.SetInt(deviceId + "UPU", 999);
            onEvent("UniquePayingUser", dic);

            isFirst = true;
        }

        // U盟统计支付收入（第一个参数指的是现价，不能是原价，但是没有限制使用人民币之外的币种）
        if (instance.enableUMeng)
        {
            // Umeng receives the item's cash as both the paid amount and the unit price, with a
            // quantity of one.
            Umeng.GA.Pay(payItem.cash, Umeng.GA.PaySource.Source9, payItem.name, 1, payItem.cash);
        }

        // TD实际支付方法
        if (instance.enableTalkingData)
        {
            // Completes the TalkingData charge that ClickIAP opened for the same order id.
            TDGAVirtualCurrency.OnChargeSuccess(payItem.orderId);
        }

        Log("FinishIAP:" + payItem.Description());

        // Id 9 is reported for every successful purchase, and id 11 is added only on the device's
        // first one.
        instance.OnSelfItem("9", payItem.name);
        if (isFirst)
        {
            instance.OnSelfItem("11", payItem.name);
        }
    }

    // 游戏登陆
    public static void GameLogin()
    {
        // The flag is set before onEvent runs, and onEvent returns early off Android, so once set
        // this event is not sent again for as long as LocalInfoLogic keeps the flag, even if the
        // first send did not go out.
        if (LocalInfoLogic.m_pIns.GetInt("FirstLogin", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("FirstLogin", 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("DeviceID", deviceId);
            onEvent("Defined_Login", dic);
        }
    }

    // 新手引导1结束
    public static void Guide1Finish()
    {
        // Same one-time pattern as GameLogin, with the flag key equal to the event name.
        if (LocalInfoLogic.m_pIns.GetInt("Guide1Finish", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("Guide1Finish", 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("DeviceID", deviceId);
            onEvent("Guide1Finish", dic);
        }
    }

    // 新手引导2结束
    public static void Guide2Finish()
    {
        if (LocalInfoLogic.m_pIns.GetInt("Guide2Finish", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("Guide2Finish", 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("DeviceID", deviceId);
            onEvent("Guide2Finish", dic);
        }
    }

    // 新手引导3结束
    public static void Guide3Finish()
    {
        if (LocalInfoLogic.m_pIns.GetInt("Guide3Finish", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("Guide3Finish", 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("DeviceID", deviceId);
            onEvent("Guide3Finish", dic);
        }
    }

    // 有效用户
    public static void EffectiveUser()
    {
        // Here the flag key FirstCheckEffect differs from the event name EffectiveUser.
        if (LocalInfoLogic.m_pIns.GetInt("FirstCheckEffect", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("FirstCheckEffect", 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("DeviceID", deviceId);
            onEvent("EffectiveUser", dic);
        }
    }

    // 注册用户
    public static void RegisteredUser()
    {
        if (LocalInfoLogic.m_pIns.GetInt("RegisteredUser", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("RegisteredUser", 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("DeviceID", deviceId);
            onEvent("RegisteredUser", dic);
        }
    }

    // 解锁车型成功
    public static void RoleUnlockSuccess(string _roleName)
    {
        // Unlike the one-time reports, this and the following reports send on every call, each
        // with DeviceID plus the given values under fixed keys.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RoleName", _roleName);
        onEvent("RoleUnlockSuccess", dic);
    }

    // 解锁皮肤成功
    public static void SuitUnlockSuccess(string _suitName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("SuitName", _suitName);
        onEvent("SuitUnlockSuccess", dic);
    }

    // 解锁宝箱皮肤成功
    public static void SuitBoxUnlockSuccess(string _suitName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        // The suit name is sent under the key Dec here, not SuitName.
        dic.Add("Dec", _suitName);
        onEvent("SuitBoxUnlockSuccess", dic);
    }

    // 解锁冰雪皮肤成功
    public static void SuitIceUnlockSuccess(string _suitName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("SuitName", _suitName);
        onEvent("SuitIceUnlockSuccess", dic);
    }

    // 完成关卡
    public static void LevelComplete(string _levelId, string _dec)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("LevelId", _levelId);
        dic.Add("Dec", _dec);
        onEvent("LevelComplete", dic);
    }

    // 关卡失败
    public static void LevelFailed(string _levelId, string _dec)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("LevelId", _levelId);
        dic.Add("Dec", _dec);
        onEvent("LevelFailed", dic);
    }

    // 关卡完成的用户
    public static void LevelCompleteUser(string _levelId)
    {
        // Only the first completed level is ever reported, with that level's id; later calls are
        // dropped by the LevelCompleteUser flag.
        if (LocalInfoLogic.m_pIns.GetInt("LevelCompleteUser", 0) == 0)
        {
            LocalInfoLogic.m_pIns.SetInt("LevelCompleteUser", 1);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("DeviceID", deviceId);
            dic.Add("LevelId", _levelId);
            onEvent("LevelCompleteUser", dic);
        }
    }

    // 关卡失败原因
    public static void LevelFailedResult(string _reason)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("FailReason", _reason);
        onEvent("LevelFailedResult", dic);
    }

    // 关卡复活成功
    public static void LevelReviveSuccess(string _levelId)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("LevelId", _levelId);
        onEvent("LevelReviveSuccess", dic);
    }

    //上传抓娃娃结果
    public static void DollClick(string _wawaId)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("WawaId", _wawaId);
        onEvent("DollClick", dic);
    }

    //领取宝箱成功
    public static void BoxGet(string _boxType)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("BoxType", _boxType);
        onEvent("BoxGet", dic);
    }

    //打开宝箱成功
    public static void BoxOpen(string _boxType)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("BoxType", _boxType);
        onEvent("BoxOpen", dic);
    }

    //查看VIP总计数
    public static void VIPClick(string _vipLevel)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("VipLevel", _vipLevel);
        onEvent("VIPClick", dic);
    }

    //问答点击
    public static void QuestionClick()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("QuestionClick", dic);
    }

    //问答完成
    public static void QuestionDone()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("QuestionDone", dic);
    }

    //问答错误
    public static void QuestionWrong()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("QuestionWrong", dic);
    }

    //无尽模式开始
    public static void EndlessStart()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("EndlessStart", dic);
    }

    //无尽模式跑动距离
    public static void EndlessRunDistance(string _runDistance, string _roleInfo)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RunDistance", _runDistance);
        dic.Add("RoleInfo", _roleInfo);
        onEvent("EndlessRunDistance", dic);
    }

    //锦标赛开始
    public static void ChampionshipStart()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("ChampionshipStart", dic);
    }

    //锦标赛跑动距离
    public static void ChampionshipRunDistance(string _runDistance, string _roleInfo)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RunDistance", _runDistance);
        dic.Add("RoleInfo", _roleInfo);
        onEvent("ChampionshipRunDistance", dic);
    }

    //PK模式开始
    public static void PK_Start(string _roomName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RoomName", _roomName);
        onEvent("PK_Start", dic);
    }

    //PK模式冠军
    public static void PK_Champion(string _roomName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RoomName", _roomName);
        onEvent("PK_Champion", dic);
    }

    //PK老虎机终奖
    public static void PKSlot(string _slotName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("SlotName", _slotName);
        onEvent("PKSlot", dic);
    }

    //购买宝石解锁车型成功
    public static void RoleBuySuccess(string _roleName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RoleName", _roleName);
        onEvent("RoleBuySuccess", dic);
    }

    //每日任务碎片购买
    public static void RoleChipBuySucess(string _roleName, string _chipNum)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("ChipNum", _chipNum);
        onEvent("RoleChipBuySucess", dic);
    }

    //车辆升级成功
    public static void RoleUpgradeSuccess(string _roleName, string _roleLevel, string _costType)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RoleName", _roleName);
        dic.Add("RoleLevel", _roleLevel);
        dic.Add("CostType", _costType);
        onEvent("RoleUpgradeSuccess", dic);
    }

    // 购买宝石解锁皮肤成功
    public static void SuitBuySuccess(string _roleName, string _suitName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("RoleName", _roleName);
        dic.Add("SuitName", _suitName);
        onEvent("SuitBuySuccess", dic);
    }

    // 购买宝石解锁宝箱成功
    public static void BoxUnlockOpen(string _boxType)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("BoxType", _boxType);
        onEvent("BoxUnlockOpen", dic);
    }

    //购买宝石领取宝箱成功
    public static void BoxBuySuccess(string _boxType)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("BoxType", _boxType);
        onEvent("BoxBuySuccess", dic);
    }

    //道具升级成功
    public static void ItemUpgrade(string _itemName, string _itemLevel)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("ItemName", _itemName);
        dic.Add("ItemLevel", _itemLevel);
        onEvent("ItemUpgrade", dic);
    }

    //道具购买成功
    public static void ItemBuy(string _itemName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("ItemName", _itemName);
        onEvent("ItemBuy", dic);
    }

    //金币兑换终点奖励成功
    public static void GoldExchange(string _coinNum)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("CoinNum", _coinNum);
        onEvent("GoldExchange", dic);
    }

    //PK模式报名费
    public static void PKEnter(string _dec)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("Dec", _dec);
        onEvent("PKEnter", dic);
    }

    //使用宝石双倍时间
    public static void QuestionTime(string _costGem)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("CostGem", _costGem);
        onEvent("QuestionTime", dic);
    }

    //PK模式老虎机玩法消费
    public static void PKSlotTicket(string _ticketType)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("TicketType", _ticketType);
        onEvent("PKSlotTicket", dic);
    }

    // 奔跑距离统计
    public void RunningDistance(int _distance)
    {
        // The event id itself is the distance bucket: 750 sends the event Distance_500-1000, with
        // only DeviceID as an attribute.
        string strDistanceInfo = GetDistanceDesc(_distance);

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent(strDistanceInfo, dic);
    }

    public string GetDistanceDesc(int _distance)
    {
        int curTemp = 0;
        int nextTemp = 0;
        // Example: 750 skips 500 (curTemp becomes 500) and stops at 1000, giving
        // Distance_500-1000. Exactly 1000 gives Distance_1000-2000, because the lower bound is
        // inclusive. Any value below 500, negatives included, gives Distance_0-500, and 25000 runs
        // past the end to Distance_20000+.
        for (int i = 0; i < distanceLst.Count; i++)
        {
            nextTemp = distanceLst[i];
            if (_distance < nextTemp)
            {
                return "Distance_" + curTemp.ToString() + "-" + nextTemp.ToString();
            }
            curTemp = nextTemp;
        }
        return "Distance_" + curTemp.ToString() + "+";
    }

    // 点击分享按钮
    public void ClickShareBtn()
    {
        // This and the next reports are instance methods, so callers reach them through
        // CollectInfoManager.instance.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("Share_Click", dic);
    }

    // 分享成功
    public void ShareSuccess()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("Share_Finish", dic);
    }

    // 支付取消
    public void PayCancel()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        onEvent("Cancel_RMB_IAP", dic);
    }

    // 支付失败
    public void PayFailed(string _failedId)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("DeviceID", deviceId);
        dic.Add("FailedId", _failedId);
        onEvent("Failed_RMB_IAP", dic);
    }
    #endregion

    #region 基础方法
    /// <summary>
    /// Log a custom event with attributes for the current application.
    /// Note: event name and keys cannot begin with a number and can only contain letters(a-zA-Z),
    /// numbers(0-9) or underscore(_).
    /// 				The following naming conventions are reserved:
    /// 				event names beginning with a '$'
    /// 				the event param LogEvent.  If a user creates an event name or
    /// 				a key named LogEvent, the key will be ignored.
    /// </summary>
    /// <param name="eventId">
    /// A <see cref="System.String"/>
    /// The event can not be empty or null.
    /// </param>
    /// <param name="attributes">
    /// A <see cref="Dictionary<System.String, System.String>"/>
    /// Custom data, can be null.
    /// 				1. Keys and values cannot be an empty string，no mandatory requirement on the total length of a map.
    /// 				2. limit 10  pairs of parameters per event.
    /// 				The number of characters passed into Umeng's event reporting interface is limited between 32 and 256, limits vary by operating system.
    /// </param>
    public static void onEvent(string eventId, Dictionary<string, string> attributes)
    {
        if (!CheckPlatformIsOK()) return;

        // Empty or null event ids and null attribute maps are dropped without sending.
        if ((eventId == string.Empty) || (eventId == null) || (attributes == null))
        {
            return;
        }

        // U盟统计
        if (instance.enableUMeng)
        {
            // Each enabled SDK receives the same event id and attribute map.
            Umeng.Analytics.Event(eventId, attributes);
        }

        // talkingdata用户统计
        if (instance.enableTalkingData)
        {
            TalkingDataGA.OnEvent(eventId, attributes);
        }

        Log("onEvent:" + eventId + ", attributes:" + attributes.ToString());
    }

    /// <summary> 
    /// 用户行为数据分析平台日志方法，当前不输出任何内容
    /// </summary> 
    public static void Log(string logInfo)
    {
        if (!instance.enableLog) return;
    }

    public static string StringArray2String(string[] _strs)
    {
         // Appends each entry followed by a semicolon, so a and b give a;b; while a null or empty
         // array gives an empty string.
         string returnS = string.Empty;
         if (_strs != null)
         {
             for (int i = 0; i < _strs.Length; i++)
             {
                 returnS = returnS + _strs[i] + ";";
             }
         }
         return returnS;
     }

    public static bool CheckPlatformIsOK()
    {
        //只有在安卓平台才能使用
        if (Application.platform == RuntimePlatform.Android)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 破产玩家的跑动距离
    /// </summary>
    /// <param name="_distance"></param>
    /// <returns></returns>
    public string GetDJSDistance(int _distance)
    {
        int curTemp = 0;
        int nextTemp = 0;
        // Example: 13000 skips 10000 and 12000 and stops at 14000, giving DJSDistance_12000-14000.
        // 20000 reaches the end and gives DJSDistance_20000+.
        for (int i = 0; i < DJSdistanceLst.Count; i++)
        {
            nextTemp = DJSdistanceLst[i];
            if (_distance < nextTemp)
            {
                return "DJSDistance_" + curTemp.ToString() + "-" + nextTemp.ToString();
            }
            curTemp = nextTemp;
        }
        return "DJSDistance_" + curTemp.ToString() + "+";

    }
    #endregion

    #region 平台数据统计
    /// <summary>
    /// Sends Suit_Unlock without a DeviceID; note the argument order, buy way first and cloth name
    /// second.
    /// </summary>
    public void BuyNewClotheEvent(string _buyWay, string _clothName)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("ClothName", _clothName);
        dic.Add("BuyWay", _buyWay);
        onEvent("Suit_Unlock", dic);
    }

    //使用道具接口
    public void OnUseItem(string _useItemName, string _userItemNum, string _getItemName, string _getItemNum)
    {
        // Skipped in the Unity version and off the three-net channel, the only one whose pay info is
        // a PayThreeNet.
        if (GameRunningData.m_pIns.m_bIsUnityVer || PGIAPManager.sharedInstance.payChannel != PAY_CHANNEL.PC_THREENET) return;
        PayThreeNet threeNet = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
        threeNet.onUseItem(_useItemName, _userItemNum, _getItemName, _getItemNum);
    }

    //应用内付费
    public void OnSelfItem(string _id, string _label = "")
    {
        // Same guard as OnUseItem; ClickIAP and FinishIAP call this with ids 8, 9 and 11.
        if (GameRunningData.m_pIns.m_bIsUnityVer || PGIAPManager.sharedInstance.payChannel != PAY_CHANNEL.PC_THREENET) return;
        PayThreeNet threeNet = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
        threeNet.onSelfItem(_id, _label);
    }

    public void OnSelfItemOnce(string _id, string _label = "")
    {
        // Calls the pay info's onSelfItemOnce instead of onSelfItem; any once-only handling
        // happens there.
        if (GameRunningData.m_pIns.m_bIsUnityVer || PGIAPManager.sharedInstance.payChannel != PAY_CHANNEL.PC_THREENET) return;
        PayThreeNet threeNet = (PayThreeNet)PGIAPManager.sharedInstance.payInfo;
        threeNet.onSelfItemOnce(_id, _label);
    }
    #endregion
}
