/*
 * Manages the seven-day sign-in panel. Init reads the last sign-in date and count from PlayerData,
 * works out how many calendar days have passed, sets GlobalConst.IsSignIn, and lays out the day
 * tiles. SignInOnClick advances or restarts the streak, opens SignInRewardBox for that day, saves
 * the count and date, and rebuilds the daily achievements. The click reuses nowTime and DeltaDay
 * as captured in Init, so it measures days from the moment the box was initialised.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class SignInBox : UIBoxBase {

    public static SignInBox Instance;

    public Transform ItemContainer;

    /// <summary>
    /// Captured once in Init. The click saves this value, not the time of the click itself.
    /// </summary>
    System.DateTime nowTime;

    //签到计数
    int SignInCount;
    //签到时间差
    float DeltaDay;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        Instance = this;
        nowTime = System.DateTime.Now;

        //获取储存信息
        string lastDate = SingletonBase<PlayerData>.Instance.GetLastSignInDate();
        // The stored streak length, from 0 to 7; Init may lower it before the tiles are marked.
        SignInCount = SingletonBase<PlayerData>.Instance.GetSignInTimes();

        //1.如果玩家数据 为Null、SignInCount没值，说明是刚装完游戏的用户
        if (string.IsNullOrEmpty(lastDate) && SignInCount == 0)
        {
            GlobalConst.IsSignIn = false;
            SignInCount = 0;
            //活跃小钻石新用户赠送
            MonoSingletonBase<NewAchievementCheckManager>.Instance.CreateAchievement();
            MonoSingletonBase<AchievementCheckManage>.Instance.CreatRandomMeiRiAchieve(true);
        }
        else//否则，用户不是第一次打开游戏
        {
            // Whole calendar days since the last sign-in, saved in the invariant culture.
            DeltaDay = (float)(nowTime.Date - System.DateTime.Parse(lastDate, System.Globalization.CultureInfo.InvariantCulture).Date).TotalDays;

            //当天签到
            if (DeltaDay < 1)
            {
                // Same calendar day as the last sign-in, so the player has already signed and the
                // click does nothing.
                GlobalConst.IsSignIn = true;
            }
            //时间间隔为一天，显示可签到
            else if (DeltaDay < 2) 
            {
                // Exactly one day later the streak continues, except that a finished seven-day
                // streak wraps to 0 so no tile shows as taken. A count of 7 becomes 0, and the
                // next click makes it 1.
                if (SignInCount == 7)
                    SignInCount = 0;
                GlobalConst.IsSignIn = false;
            }
            //间隔大于一天，重置签到计数
            else
            {
                // A gap of two or more days breaks the streak.
                SignInCount = 0;
                GlobalConst.IsSignIn = false;
            }
        }
        //初始化界面数据
        InitData();

        //判断是否有视频播放解锁
        bool isHasVideoUnlock = false;
        int[] modelState = SingletonBase<PlayerData>.Instance.GetModelState();
        for (int i = 0; i < modelState.Length; ++i)
        {
            if (IDTool.GetModelType(modelState[i]) == 5)
            {
                isHasVideoUnlock = true;
                break;
            }
        }
    }

    /// <summary>
    /// 初始化表格数据
    /// </summary>
    void InitData()
    {
        SpawnPool ItemPrefabPool = PoolManager.Pools["ItemPrefabPool"];
        //7
        for (int i = 1; i <= 7; i++)
        {
            SignInItem signItemScript;
            // Only days 1 to 6 are spawned. Day 7 must already exist as a child named SignInItem7
            // under ItemContainer.
            if (i < 7)
            {
                Transform signTran = ItemPrefabPool.Spawn("SignInItem");
                signTran.parent = ItemContainer;
                signTran.name = "SignInItem" + i;
                float posX;
                //第一行
                if (i < 4)
                {
                    // Rows of three, 130 apart, starting at x = -125. Days 1 to 3 sit at -125, 5
                    // and 135 with y = 170; days 4 to 6 use the same x values at y = -17.
                    posX = (i - 1) * 130 - 125;
                    signTran.localPosition = new Vector3(posX, 170, 0);
                }
                else
                {
                    posX = (i - 4) * 130 - 125;
                    signTran.localPosition = new Vector3(posX, -17, 0);
                }
                signTran.localScale = Vector3.one;
                signItemScript = signTran.GetComponent<SignInItem>();
            }
            else
            {
                signItemScript = ItemContainer.FindChild("SignInItem" + i).GetComponent<SignInItem>();
            }
            signItemScript.Init(i);
            //设置当前天数
            if (i <= SignInCount)
                signItemScript.GetedReward(true);
            else
                signItemScript.GetedReward(false);
        }
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        transform.DOKill();
        transform.localPosition = GlobalConst.LeftHidePos;
        if (QualitySetting.IsHighQuality)
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.InOutElastic);
        }
        else
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.InOutBack);
        }
    }
    public override void Hide()
    {
        transform.DOKill();
        transform.DOLocalMove(GlobalConst.LeftHidePos, GlobalConst.PlayTime).SetEase(Ease.InOutBack).OnComplete(HideCall);
        // Unlike the shop boxes, this always hides through UIController, whatever the scene.
        UIController.Instance.Hide(UIBoxType.SignInBox);
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Left empty, so the back action never closes this box.
    /// </summary>
    public override void Back()
    {
    }

    /// <summary>
    /// 领取按钮点击
    /// </summary>
    public void SignInOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        if (GlobalConst.IsSignIn)
            return;

        #region 日期判断
        // Uses the DeltaDay captured in Init. A one-day gap adds to the count; any other gap,
        // including a fresh install with DeltaDay 0, starts again at 1.
        if (DeltaDay >= 1 && DeltaDay < 2)//签到时间差为1天时,计数加1
        {
            SignInCount++;
        }
        else//计数重置
        {
            SignInCount = 1;
        }
        #endregion
        //领取界面
        SignInRewardBox.Instance.InitData(SignInCount);
        UIController.Instance.Show(UIBoxType.SignInRewardBox);
        SingletonBase<PlayerData>.Instance.SetSignInTimes(SignInCount);
        // The date is saved in the invariant culture so that Init's parse with the same culture
        // reads it back.
        SingletonBase<PlayerData>.Instance.SetLastSignInDate(nowTime.ToString(System.Globalization.CultureInfo.InvariantCulture));
        GlobalConst.IsSignIn = true;
        MonoSingletonBase<AchievementCheckManage>.Instance.CreatRandomMeiRiAchieve(false);
        // The new daily set replaces the ids the checks count for and the rows shown.
        MonoSingletonBase<AchievementCheckManage>.Instance.Init();
        MeiriAchievementBox.Instance.Refresh();
        // Reports the new streak length, which is 1 to 7.
        CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.SignIn, "用户连续签到天数", SignInCount.ToString());
    }
}
