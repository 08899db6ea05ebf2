/*
 * Owns the menu scene's panels. At Start it subscribes to the back key and runs one-time
 * first-launch setup. A coroutine then spawns each panel prefab from the BoxPrefabPool pool, one
 * per frame, parents it inactive to a canvas and calls its Init. Show and Hide switch on
 * UIBoxType, record the previous panel in the target's preBoxType and keep curBoxType as the
 * single record of which panel is on top; both then refresh the event layer and the black backdrop
 * for that type. The back key goes to the current panel's Back, which usually ends in that panel's
 * Hide calling back into Hide here.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// 界面管理类
/// </summary>
public class UIController : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake; panels reach Show and Hide through it, as QuitGameBoxControl and
    /// SettingBoxControl do from their own Hide.
    /// </summary>
    public static UIController Instance;

    /// <summary>
    /// Parents for spawned panels: the first holds MainInterface, ModelBox and MoneyBox, the second
    /// holds most dialogs, and the third holds GiftBox and ShopSureBox.
    /// </summary>
    public Transform FirstCanvas;
    public Transform SecondCanvas;
    public Transform ThirdCanvas;
    public Transform FourthCanvas;

    /// <summary>
    /// Each panel keeps its script, typed as UIBoxBase for Show, Hide, Back and preBoxType, next to
    /// its Transform; all of them remain null until UIBoxInit has spawned that panel.
    /// </summary>
    UIBoxBase MainInterfaceScr;
    Transform MainInterfaceTran;
    UIBoxBase ModelBoxScr;
    Transform ModelBoxTran;
    UIBoxBase MoneyBoxScr;
    Transform MoneyBoxTran;
    UIBoxBase SettingBoxScr;
    Transform SettingBoxTran;
    UIBoxBase QuitGameBoxScr;
    Transform QuitGameBoxTran;
    UIBoxBase ShopBoxScr;
    Transform ShopBoxTran;
    UIBoxBase ConversionCenterBoxScr;
    Transform ConversionCenterBoxTran;
    UIBoxBase DuplicateBoxScr;
    Transform DuplicateBoxTran;
    UIBoxBase StrengthBoxScr;
    Transform StrengthBoxTran;
    UIBoxBase GiftBoxScr;
    Transform GiftBoxTran;
    UIBoxBase LevelInfoBoxScr;
    Transform LevelInfoBoxTran;
    UIBoxBase AoteJiazhuBoxScr;
    Transform AoteJiazhuBoxTran;
    UIBoxBase TurnplateBoxScr;
    Transform TurnplateBoxTran;
    UIBoxBase SignInBoxScr;
    Transform SignInBoxTran;
    UIBoxBase SignInRewardBoxScr;
    Transform SignInRewardBoxTran;
    UIBoxBase LockWuJinBoxScr;
    Transform LockWuJinBoxTran;
    UIBoxBase AchievementBoxScr;
    Transform AchievementBoxTran;
    UIBoxBase KeyConversionBoxScr;
    Transform KeyConversionBoxTran;
    UIBoxBase ComplainBoxScr;
    Transform ComplainBoxTran;
    UIBoxBase ShopSureBoxScr;
    Transform ShopSureBoxTran;
    UIBoxBase SkillBoxScr;
    Transform SkillBoxTran;
    UIBoxBase MeiriAchievementBoxSrc;
    Transform MeiriAchievementBoxTran;
    UIBoxBase AotemanZaohuanBoxScr;
    Transform AotemanZaohuanBoxTran;
    UIBoxBase OneKeyFullLevelBoxScr;
    Transform OneKeyFullLevelBoxTran;
    UIBoxBase ActivityBoxScr;
    Transform ActivityBoxTran;
    /// <summary>
    /// The backdrop is not a UIBoxType and is parented to this object rather than to a canvas.
    /// </summary>
    Transform BlackBgTran;

    [HideInInspector]
    public UIBoxType curBoxType;

    /// <summary>
    /// Looked up in Start, so CreateUIBox works only after Start has run.
    /// </summary>
    SpawnPool boxPrefabPool;
    PublicSceneObject publicSceneObject;

    void Awake() {
        // Set in Awake rather than Start, so panels and other scripts can use Instance from their
        // own Start onward.
        Instance = this;
    }

    void Start() {
        // Subscribed here and removed in OnDestroy, so a later load of this scene leaves no old
        // handler on the shared back-key event.
        publicSceneObject = MonoSingletonBase<PublicSceneObject>.Instance;
        publicSceneObject.AndroidBackKeyEvent += AndroidBackOnClick;

        // Initialised before UIBoxInit starts, since every Show and Hide ends with SetEventLayer.
        EventLayerController.Instance.Init();

        // The flag is cleared at once, so PlatformSetting and the loading page are instantiated on
        // the first entry only; later loads of this scene skip this block.
        if (GlobalConst.FirstIn) {
            GlobalConst.FirstIn = false;
            GameObject PlaySet = (GameObject)Instantiate(Resources.Load("UIScene/PlatformSetting"));
            PlaySet.SetActive(true);
            // The loading page is instantiated and told to InitScene, with SceneName already set
            // to UIScene.
            GameObject loadPage = (GameObject)Instantiate(Resources.Load("UIScene/LoadingPage"));
            GlobalConst.SceneName = SceneStyle.UIScene;
            loadPage.GetComponent<LoadingPage>().InitScene();
        }
        // The pool is looked up by the name BoxPrefabPool, which must already be registered with
        // PoolManager when Start runs.
        boxPrefabPool = PoolManager.Pools["BoxPrefabPool"];

        // Started by name, so StopCoroutine("UIBoxInit") could halt it; panel creation carries on
        // across later frames after Start returns.
        StartCoroutine("UIBoxInit");
    }

    void OnDestroy() {
        // From the object it was added to, which the scene change may already have destroyed.
        publicSceneObject.AndroidBackKeyEvent -= AndroidBackOnClick;
    }

    IEnumerator UIBoxInit() {
        // Every panel waits for end of frame before it is created, which spreads 26 spawns over 26
        // frames; until a panel's turn its fields are null, so Show, Hide or the back key for that
        // type must not arrive earlier.
        yield return new WaitForEndOfFrame();
        //要注意，MainInterface， MoneyBox ，StrengthBox 虽然不是界面啊，但是在这一过程进行初始化。这样，岂不把MainInterface预设也钉载进来啦。不用啊！还是按需，MainInterface是一开始就用的，默认加载
        MainInterfaceTran = CreateUIBox(UIBoxType.MainInterface.ToString(), FirstCanvas);
        // GetComponent uses the concrete script type; if the prefab lacks that script, the result
        // is null and Init throws.
        MainInterfaceScr = MainInterfaceTran.GetComponent<MainInterfaceControl>();
        MainInterfaceScr.Init();

        //主界面-模式界面
        yield return new WaitForEndOfFrame();
        // ModelBox and MoneyBox join MainInterface on FirstCanvas; every panel after them goes to
        // SecondCanvas until GiftBox.
        ModelBoxTran = CreateUIBox(UIBoxType.ModelBox.ToString(), FirstCanvas);
        ModelBoxScr = ModelBoxTran.GetComponent<ModelBox>();
        ModelBoxScr.Init();

        //所有界面-金币和钻石框
        yield return new WaitForEndOfFrame();
        MoneyBoxTran = CreateUIBox(UIBoxType.MoneyBox.ToString(), FirstCanvas);
        MoneyBoxScr = MoneyBoxTran.GetComponent<MoneyBox>();
        MoneyBoxScr.Init();


        //签到
        yield return new WaitForEndOfFrame();
        SignInBoxTran = CreateUIBox(UIBoxType.SignInBox.ToString(), SecondCanvas);
        SignInBoxScr = SignInBoxTran.GetComponent<SignInBox>();
        SignInBoxScr.Init();


        // ------  按需加载的界面  ------
        //副本模式下界面
        yield return new WaitForEndOfFrame();
        DuplicateBoxTran = CreateUIBox(UIBoxType.DuplicateBox.ToString(), SecondCanvas);
        DuplicateBoxScr = DuplicateBoxTran.GetComponent<DuplicateBoxManage>();
        DuplicateBoxScr.Init();


        //设置界面
        yield return new WaitForEndOfFrame();
        // SettingBoxControl.Init assigns its static Instance here, so SettingBoxControl.Instance
        // is null before this frame.
        SettingBoxTran = CreateUIBox(UIBoxType.SettingBox.ToString(), SecondCanvas);
        SettingBoxScr = SettingBoxTran.GetComponent<SettingBoxControl>();
        SettingBoxScr.Init();

        //退出游戏界面
        yield return new WaitForEndOfFrame();
        QuitGameBoxTran = CreateUIBox(UIBoxType.QuitGameBox.ToString(), SecondCanvas);
        QuitGameBoxScr = QuitGameBoxTran.GetComponent<QuitGameBoxControl>();
        QuitGameBoxScr.Init();


        //锁定无尽模式界面
        yield return new WaitForEndOfFrame();
        LockWuJinBoxTran = CreateUIBox(UIBoxType.LockWuJinBox.ToString(), SecondCanvas);
        LockWuJinBoxScr = LockWuJinBoxTran.GetComponent<LockWuJinBoxControl>();
        LockWuJinBoxScr.Init();


        //金币界面
        yield return new WaitForEndOfFrame();
        TurnplateBoxTran = CreateUIBox(UIBoxType.TurnplateBox.ToString(), SecondCanvas);
        TurnplateBoxScr = TurnplateBoxTran.GetComponent<TurnplateBoxControl>();
        TurnplateBoxScr.Init();


        //等级信息界面
        yield return new WaitForEndOfFrame();
        LevelInfoBoxTran = CreateUIBox(UIBoxType.LevelInfoBox.ToString(), SecondCanvas);
        LevelInfoBoxScr = LevelInfoBoxTran.GetComponent<LevelInfoBoxControl>();
        LevelInfoBoxScr.Init();


        //转换中心界面
        yield return new WaitForEndOfFrame();
        ConversionCenterBoxTran = CreateUIBox(UIBoxType.ConversionCenterBox.ToString(), SecondCanvas);
        ConversionCenterBoxScr = ConversionCenterBoxTran.GetComponent<ConversionCenterControl>();
        ConversionCenterBoxScr.Init();


        //成就界面
        yield return new WaitForEndOfFrame();
        AchievementBoxTran = CreateUIBox(UIBoxType.AchievementBox.ToString(), SecondCanvas);
        AchievementBoxScr = AchievementBoxTran.GetComponent<AchievementBox>();
        AchievementBoxScr.Init();


        //每日成就界面
        yield return new WaitForEndOfFrame();
        MeiriAchievementBoxTran = CreateUIBox(UIBoxType.MeiriAchievementBox.ToString(), SecondCanvas);
        MeiriAchievementBoxSrc = MeiriAchievementBoxTran.GetComponent<MeiriAchievementBox>();
        MeiriAchievementBoxSrc.Init();

        //奥特曼加助界面
        yield return new WaitForEndOfFrame();
        AoteJiazhuBoxTran = CreateUIBox(UIBoxType.AoteJiazhuBox.ToString(), SecondCanvas);
        AoteJiazhuBoxScr = AoteJiazhuBoxTran.GetComponent<AoteJiaZhuBoxControl>();
        AoteJiazhuBoxScr.Init();


        //商城界面
        yield return new WaitForEndOfFrame();
        ShopBoxTran = CreateUIBox(UIBoxType.ShopBox.ToString(), SecondCanvas);
        ShopBoxScr = ShopBoxTran.GetComponent<ShopManage>();
        ShopBoxScr.Init();


        //技能转换界面
        yield return new WaitForEndOfFrame();
        SkillBoxTran = CreateUIBox(UIBoxType.SkillBox.ToString(), SecondCanvas);
        SkillBoxScr = SkillBoxTran.GetComponent<SkillBox>();
        SkillBoxScr.Init();


        //抱怨界面
        yield return new WaitForEndOfFrame();
        ComplainBoxTran = CreateUIBox(UIBoxType.ComplainBox.ToString(), SecondCanvas);
        ComplainBoxScr = ComplainBoxTran.GetComponent<ComplainBox>();
        ComplainBoxScr.Init();


        //一键升级界面
        yield return new WaitForEndOfFrame();
        OneKeyFullLevelBoxTran = CreateUIBox(UIBoxType.OneKeyFullLevelBox.ToString(), SecondCanvas);
        OneKeyFullLevelBoxScr = OneKeyFullLevelBoxTran.GetComponent<OneKeyFullLevelBox>();
        OneKeyFullLevelBoxScr.Init();


        //奥特曼改造界面
        yield return new WaitForEndOfFrame();
        // This enum member has no Box suffix, so the prefab is named AotemanZaohuan.
        AotemanZaohuanBoxTran = CreateUIBox(UIBoxType.AotemanZaohuan.ToString(), SecondCanvas);
        AotemanZaohuanBoxScr = AotemanZaohuanBoxTran.GetComponent<AotemanZaohuan>();
        AotemanZaohuanBoxScr.Init();


        //体力界面
        yield return new WaitForEndOfFrame();
        // StrengthBox is the twentieth panel in the sequence, so its Show must not run in the
        // first twenty frames after the coroutine starts.
        StrengthBoxTran = CreateUIBox(UIBoxType.StrengthBox.ToString(), SecondCanvas);
        StrengthBoxScr = StrengthBoxTran.GetComponent<StrengthBoxManage>();
        StrengthBoxScr.Init();


        //钥匙转换界面
        yield return new WaitForEndOfFrame();
        KeyConversionBoxTran = CreateUIBox(UIBoxType.KeyConversionBox.ToString(), SecondCanvas);
        KeyConversionBoxScr = KeyConversionBoxTran.GetComponent<KeyConversionControl>();
        KeyConversionBoxScr.Init();

        //活动界面
        yield return new WaitForEndOfFrame();
        ActivityBoxTran = CreateUIBox(UIBoxType.ActivityBox.ToString(), SecondCanvas);
        ActivityBoxScr = ActivityBoxTran.GetComponent<ActivityBox>();
        ActivityBoxScr.Init();



        //签到奖励界面
        yield return new WaitForEndOfFrame();
        SignInRewardBoxTran = CreateUIBox(UIBoxType.SignInRewardBox.ToString(), SecondCanvas);
        SignInRewardBoxScr = SignInRewardBoxTran.GetComponent<SignInRewardBox>();
        SignInRewardBoxScr.Init();

        //礼包界面
        yield return new WaitForEndOfFrame();
        // GiftBox and ShopSureBox go to ThirdCanvas instead of SecondCanvas.
        GiftBoxTran = CreateUIBox(UIBoxType.GiftBox.ToString(), ThirdCanvas);//主界面的gamobject 的name都为主界面名字
        GiftBoxScr = GiftBoxTran.GetComponent<GiftBox>();
        GiftBoxScr.Init();


        //商城确认界面
        yield return new WaitForEndOfFrame();
        ShopSureBoxTran = CreateUIBox(UIBoxType.ShopSureBox.ToString(), ThirdCanvas);//主界面的gamobject 的name都为主界面名字
        ShopSureBoxScr = ShopSureBoxTran.GetComponent<ShopSureBox>();
        ShopSureBoxScr.Init();



        //黑色背景-尽量放在整个体系的最后，别插队用了Layer,防止被遮住
        yield return new WaitForEndOfFrame();
        // BlackBg uses a literal prefab name and is initialised last; Show and Hide reach it
        // through BlackBgControl.Instance.
        BlackBgTran = CreateUIBox("BlackBg", transform);
        BlackBgTran.GetComponent<BlackBgControl>().Init();
    }

    /// <summary>
    /// （统一从池对象创建预设）创建UI预设物体
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="parentTran"></param>
    /// <returns></returns>
    private Transform CreateUIBox(string prefabName, Transform parentTran)
    {
        // Spawn takes the prefab by name from the pool fetched in Start.
        Transform tran = boxPrefabPool.Spawn(prefabName);
        // worldPositionStays is false, so the prefab's local position, rotation and scale are kept
        // under the new canvas instead of being adjusted to keep its world placement.
        tran.SetParent(parentTran,false);
        // Panels start inactive; their own Show activates them, as the two panel classes alongside
        // do.
        tran.gameObject.SetActive(false);
        return tran;
    }

    public void Show(UIBoxType boxType)
    {
        // Each case stores the outgoing curBoxType in the incoming panel's preBoxType before
        // calling Show. Example: with MainInterface current, Show(SettingBox) sets
        // SettingBoxScr.preBoxType to MainInterface and curBoxType to SettingBox, and a later
        // Hide(SettingBox) restores MainInterface. Showing a panel that is already current sets
        // its preBoxType to itself, so its Hide then leaves curBoxType unchanged.
        switch (boxType)
        {
            case UIBoxType.MainInterface:
                // MainInterface records the previous type like the dialogs do, though
                // Hide(MainInterface) does not read it back.
                MainInterfaceScr.preBoxType = curBoxType;
                MainInterfaceScr.Show();
                break;
            case UIBoxType.ModelBox:
                ModelBoxScr.preBoxType = curBoxType;
                ModelBoxScr.Show();
                break;
            case UIBoxType.MoneyBox:
                // MoneyBox returns before curBoxType, the event layer and the backdrop are
                // touched, so it shows as an overlay while the panel beneath stays current and
                // keeps the back key.
                MoneyBoxScr.Show();       
                return;
            case UIBoxType.SettingBox:
                SettingBoxScr.preBoxType = curBoxType;
                SettingBoxScr.Show();
                break;
            case UIBoxType.ComplainBox:
                ComplainBoxScr.preBoxType = curBoxType;
                ComplainBoxScr.Show();
                break;
            case UIBoxType.QuitGameBox:
                QuitGameBoxScr.preBoxType = curBoxType;
                QuitGameBoxScr.Show();
                break;
            case UIBoxType.TurnplateBox:
                TurnplateBoxScr.preBoxType = curBoxType;
                TurnplateBoxScr.Show();
                break;
            case UIBoxType.KeyConversionBox:
                KeyConversionBoxScr.preBoxType = curBoxType;
                KeyConversionBoxScr.Show();
                break;
            case UIBoxType.ConversionCenterBox:
                ConversionCenterBoxScr.preBoxType = curBoxType;
                ConversionCenterBoxScr.Show();
                break;
            case UIBoxType.ShopBox:
                ShopBoxScr.preBoxType = curBoxType;
                ShopBoxScr.Show();
                break;
            case UIBoxType.DuplicateBox:
                DuplicateBoxScr.preBoxType = curBoxType;
                DuplicateBoxScr.Show();
                break;
            case UIBoxType.StrengthBox:
                StrengthBoxScr.preBoxType = curBoxType;
                StrengthBoxScr.Show();
                break;
            case UIBoxType.GiftBox:
                GiftBoxScr.preBoxType = curBoxType;
                GiftBoxScr.Show();
                break;
            case UIBoxType.LevelInfoBox:
                print(curBoxType);
                LevelInfoBoxScr.preBoxType = curBoxType;
                LevelInfoBoxScr.Show();
                break;
            case UIBoxType.AoteJiazhuBox:
                AoteJiazhuBoxScr.preBoxType = curBoxType;
                AoteJiazhuBoxScr.Show();
                break;
            case UIBoxType.LockWuJinBox:
                LockWuJinBoxScr.preBoxType = curBoxType;
                LockWuJinBoxScr.Show();
                break;
            case UIBoxType.AchievementBox:
                AchievementBoxScr.preBoxType = curBoxType;
                AchievementBoxScr.Show();
                break;
            case UIBoxType.MeiriAchievementBox:
                MeiriAchievementBoxSrc.preBoxType = curBoxType;
                MeiriAchievementBoxSrc.Show();
                break;
            case UIBoxType.ActivityBox:
                ActivityBoxScr.preBoxType = curBoxType;
                ActivityBoxScr.Show();
                break;
            case UIBoxType.ShopSureBox:
                ShopSureBoxScr.preBoxType = curBoxType;
                ShopSureBoxScr.Show();
                break;
            case UIBoxType.SkillBox:
                SkillBoxScr.preBoxType = curBoxType;
                SkillBoxScr.Show();
                break;
            case UIBoxType.OneKeyFullLevelBox:
                OneKeyFullLevelBoxScr.preBoxType = curBoxType;
                OneKeyFullLevelBoxScr.Show();
                break;
            case UIBoxType.AotemanZaohuan:
                AotemanZaohuanBoxScr.preBoxType = curBoxType;
                AotemanZaohuanBoxScr.Show();
                break;
            case UIBoxType.SignInBox:
                SignInBoxScr.preBoxType = curBoxType;
                SignInBoxScr.Show();
                break;
            case UIBoxType.SignInRewardBox:
                SignInRewardBoxScr.preBoxType = curBoxType;
                SignInRewardBoxScr.Show();
                break;
        }
        // Set after the panel's Show, so the event layer and backdrop below are applied for the
        // new panel; a type with no case here still becomes current without any panel being shown.
        curBoxType = boxType;
        //设置事件层
        EventLayerController.Instance.SetEventLayer(curBoxType);
        //设置遮黑层
        BlackBgControl.Instance.Show(curBoxType, 0f);
    }

    //界面调用Hide只是让界面执行退出时的效果，不包含删除事件...
    public void Hide(UIBoxType boxType)
    {
        // Only curBoxType and the layers change here; the panel's own Hide plays the exit and
        // deactivates it, and those panels call this method themselves, so calling it alone leaves
        // the panel on screen.
        switch (boxType)
        {
            // MainInterface and MoneyBox leave curBoxType as it is, though the event layer and
            // backdrop are still re-applied below.
            case UIBoxType.MainInterface:
                break;
            case UIBoxType.MoneyBox:
                break;
            case UIBoxType.ModelBox:
                // ModelBox always returns to MainInterface, and DuplicateBox to ModelBox, whatever
                // their preBoxType holds.
                curBoxType = UIBoxType.MainInterface;
                break;
            case UIBoxType.SettingBox:
                // Dialogs return to whatever was current when they opened, so a chain such as
                // MainInterface, then SettingBox, then ComplainBox unwinds one step per Hide.
                curBoxType = SettingBoxScr.preBoxType;
                break;
            case UIBoxType.ComplainBox:
                curBoxType = ComplainBoxScr.preBoxType;
                break;
            case UIBoxType.QuitGameBox:
                curBoxType = QuitGameBoxScr.preBoxType;
                break;
            case UIBoxType.TurnplateBox:
                curBoxType = TurnplateBoxScr.preBoxType;
                break;
            case UIBoxType.KeyConversionBox:
                curBoxType = KeyConversionBoxScr.preBoxType;
                break;
            case UIBoxType.ShopBox:
                curBoxType = ShopBoxScr.preBoxType;
                break;
            case UIBoxType.ConversionCenterBox:
                curBoxType = ConversionCenterBoxScr.preBoxType;
                break;
            case UIBoxType.DuplicateBox:
                curBoxType = UIBoxType.ModelBox;
                break;
            case UIBoxType.StrengthBox:
                curBoxType = StrengthBoxScr.preBoxType;
                break;
            case UIBoxType.GiftBox:
                curBoxType = GiftBoxScr.preBoxType;
                break;
            case UIBoxType.LevelInfoBox:
                curBoxType = LevelInfoBoxScr.preBoxType;
                break;
            case UIBoxType.AoteJiazhuBox:
                curBoxType = AoteJiazhuBoxScr.preBoxType;
                break;
            case UIBoxType.LockWuJinBox:
                curBoxType = LockWuJinBoxScr.preBoxType;
                break;
            case UIBoxType.AchievementBox:
                curBoxType = AchievementBoxScr.preBoxType;
                break;
            case UIBoxType.MeiriAchievementBox:
                curBoxType = MeiriAchievementBoxSrc.preBoxType;
                break;
            case UIBoxType.ActivityBox:
                curBoxType = ActivityBoxScr.preBoxType;
                break;
            case UIBoxType.ShopSureBox:
                curBoxType = ShopSureBoxScr.preBoxType;
                break;
            case UIBoxType.SkillBox:
                curBoxType = SkillBoxScr.preBoxType;
                break;
            case UIBoxType.OneKeyFullLevelBox:
                curBoxType = OneKeyFullLevelBoxScr.preBoxType;
                break;
            case UIBoxType.AotemanZaohuan:
                curBoxType = AotemanZaohuanBoxScr.preBoxType;
                break;
            case UIBoxType.SignInBox:
                curBoxType = SignInBoxScr.preBoxType;
                break;
            case UIBoxType.SignInRewardBox:
                curBoxType = SignInRewardBoxScr.preBoxType;
                break;
        }
        // Re-applied for the restored type; after Hide(SettingBox) in the example under Show, both
        // are set for MainInterface again.
        EventLayerController.Instance.SetEventLayer(curBoxType);
        BlackBgControl.Instance.Show(curBoxType, 0f);
    }

    /// <summary>
    /// Sends the back key to whichever panel is current. Types with no case here, such as
    /// MoneyBox, ignore the key.
    /// </summary>
    private void AndroidBackOnClick()
    {
        // Each case calls the current panel's Back, which for QuitGameBox and SettingBox plays a
        // click and calls Hide; that in turn calls Hide here and moves curBoxType back.
        switch (curBoxType)
        {
            case UIBoxType.MainInterface:
                // MainInterface and ModelBox receive Back like any dialog, so what the key does on
                // the base screens depends on their own Back.
                MainInterfaceScr.Back();
                break;
            case UIBoxType.ModelBox:
                ModelBoxScr.Back();
                break;
            case UIBoxType.SettingBox:
                SettingBoxScr.Back();
                break;
            case UIBoxType.ComplainBox:
                ComplainBoxScr.Back();
                break;
            case UIBoxType.QuitGameBox:
                QuitGameBoxScr.Back();
                break;
            case UIBoxType.ActivityBox:
                ActivityBoxScr.Back();
                break;
            case UIBoxType.TurnplateBox:
                TurnplateBoxScr.Back();
                break;
            case UIBoxType.KeyConversionBox:
                KeyConversionBoxScr.Back();
                break;
            case UIBoxType.ShopBox:
                ShopBoxScr.Back();
                break;
            case UIBoxType.ConversionCenterBox:
                ConversionCenterBoxScr.Back();
                break;
            case UIBoxType.DuplicateBox:
                DuplicateBoxScr.Back();
                break;
            case UIBoxType.StrengthBox:
                StrengthBoxScr.Back();
                break;
            case UIBoxType.GiftBox:
                GiftBoxScr.Back();
                break;
            case UIBoxType.LevelInfoBox:
                LevelInfoBoxScr.Back();
                break;
            case UIBoxType.AoteJiazhuBox:
                AoteJiazhuBoxScr.Back();
                break;
            case UIBoxType.AotemanZaohuan:
                // This case goes through AotemanZaohuan's static Instance and calls Hide directly,
                // instead of Back on the stored reference.
                AotemanZaohuan.Instance.Hide();
                break;
            case UIBoxType.LockWuJinBox:
                LockWuJinBoxScr.Back();
                break;

            case UIBoxType.OneKeyFullLevelBox:
                OneKeyFullLevelBoxScr.Back();
                break;
            case UIBoxType.AchievementBox:
                AchievementBoxScr.Back();
                break;
            case UIBoxType.MeiriAchievementBox:
                MeiriAchievementBoxSrc.Back();
                break;
            case UIBoxType.ShopSureBox:
                ShopSureBoxScr.Back();
                break;
            case UIBoxType.SkillBox:
                SkillBoxScr.Back();
                break;
            case UIBoxType.SignInBox:
                SignInBoxScr.Back();
                break;
            case UIBoxType.SignInRewardBox:
                SignInRewardBoxScr.Back();
                break;
        }
        
    }
}
