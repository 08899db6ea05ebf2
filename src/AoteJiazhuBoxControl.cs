/*
 * A popup box that sells one pay item which unlocks every missing hero model in rows 1 to 5 and
 * credits coin and jewel totals worked out from the models the player already owns. Init registers
 * the static Instance and spawns four pooled item views. Show works out those totals, pauses
 * audio, slides the box in and fills the button and hint from pay config. The pay manager's
 * callback unlocks the models, pays out the totals from the latest Show and hides the box. Hide
 * restores audio and deactivates the object once the slide-out tween ends.
 */
using DG.Tweening;
using PathologicalGames;
using System;
using UnityEngine;

public class AoteJiaZhuBoxControl : UIBoxBase
{
    /// <summary>
    /// Set in Init, so it points at whichever box ran Init last.
    /// </summary>
    public static AoteJiaZhuBoxControl Instance;
    public Transform AotemanContainer;
    public ParticleSystem KuiZengPS;
    public EasyFontTextMesh HintText;
    public EasyFontTextMesh PayBtText;
    public tk2dSprite CloseBtSprite;
    public EasyFontTextMesh ReTurnCoinNumText;
    public EasyFontTextMesh ReTurnJewelNumText;

    /// <summary>
    /// Filled by InitReturnAward on each Show and paid out on purchase, so a purchase credits the
    /// values from the most recent Show.
    /// </summary>
    private int returnCoinCount;
    private int returnJewelCount;
    

    /// <summary>
    /// Only used as scratch space inside the InitReturnAward loop.
    /// </summary>
    private int modelType;
    

    private float FirstItemPosX = -154f;//第一个格子的位置X
    private float ItemWidth = 100;//每个格子的间隔


    public override void Init()
    {
        Instance = this;
        InitAotemanItem();
        
    }

    /// <summary>
    /// Adds up, for each owned model state, the amount stored under upgrade id modelType*100+1,
    /// into coins or jewels by that id's type, and shows both totals.
    /// </summary>
    public void InitReturnAward()
    {
        //计算返回的金币，倍数的基准不一样

        int[] modelState = SingletonBase<PlayerData>.Instance.GetModelState();

        // Reset first because Show can run many times, and without it the totals would keep
        // growing.
        returnCoinCount = 0;
        returnJewelCount = 0;
        for (int i = 0; i < modelState.Length; i++)
        {
            //倍数 对于英雄的type和modelType不一样
            modelType = IDTool.GetModelType(modelState[i]);
            // Types 1 and above 5 add nothing. For example, a state of type 3 adds the upgrade
            // count of id 301.
            if (modelType == 1 || modelType > 5)
            {
                continue;
            }
            else
            {
                //基础金币数

                string itemType = ModelData.Instance.GetUpgradeType(modelType * 100 + 1);
                int basicAward = ModelData.Instance.GetUpgradeCount(modelType * 100 + 1);
                // Upgrade types other than "Coin" or "Jewel" are ignored.
                if (itemType.CompareTo("Coin") == 0)
                {
                    returnCoinCount += basicAward;
                }
                else if (itemType.CompareTo("Jewel") == 0)
                {
                    returnJewelCount += basicAward;
                }
            }
        }

        ReTurnCoinNumText.text = "x" + returnCoinCount;
        ReTurnJewelNumText.text = "x" + returnJewelCount;

    }


    public override void Show()
    {
        // The particle effect only runs on high quality and is switched off otherwise.
        if (QualitySetting.IsHighQuality)
        {
            KuiZengPS.gameObject.SetActive(true);
            KuiZengPS.Play();
        }
        else
        {
            KuiZengPS.gameObject.SetActive(false);
        }

        AudioManger.Instance.PauseMusic();
        AudioManger.Instance.PauseSound();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayFour, 101);
        InitReturnAward();
        gameObject.SetActive(true);
        transform.localPosition = GlobalConst.TopHidePos;
        // Kills any running tween on the transform, such as an unfinished hide, so its OnComplete
        // HideCall can't deactivate the box that is being shown.
        DOTween.Kill(transform, false);
        if (QualitySetting.IsHighQuality)
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
        }
        else
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
        }

        string btxt, hintText;
        PayJsonType payJsonType = PayJsonType.AoteFamily;
        // When the JSON config controls the button, its text is built from the cost of JueseGfit;
        // otherwise PayData supplies the name.
        if (PayJsonData.Instance.GetIsJsonCtrlBt())
        {
            btxt = PayJsonData.Instance.GetButtonText(PayJsonType.AoteFamily, PayData.Instance.GetCost(PayItemType.JueseGfit));
        }
        else
        {
            btxt = PayData.Instance.GetPayBtName(PayItemType.JueseGfit);
        }
        hintText = PayJsonData.Instance.GetHintText(PayJsonType.AoteFamily);
        // In this mode the hint is shown after the button text, which is wrapped in quotes.
        if (PayJsonData.Instance.GetHintTextDependOnBt())
        {
            HintText.text = "\"" + btxt + "\"" + hintText;
        }
        else
        {
            HintText.text = hintText;
        }

        CloseBtSprite.SetSprite(PayJsonData.Instance.GetCloseBtSprite(payJsonType));
        CloseBtSprite.scale = PayJsonData.Instance.GetCloseBtScale(payJsonType);
        HintText.FontColorTop = PayJsonData.Instance.GetHintTextColor(payJsonType);
        HintText.FontColorBottom = PayJsonData.Instance.GetHintTextColor(payJsonType);
        // Shadow and outline colours are only applied when the text mesh has them turned on.
        if (HintText.EnableShadow)
        {
            HintText.ShadowColor = PayJsonData.Instance.GetHintTextShadowColor(payJsonType);
        }
        if (HintText.EnableOutline)
        {
            HintText.OutlineColor = PayJsonData.Instance.GetHintTextOutlineColor(payJsonType);
        }
        PayBtText.text = btxt;
    }

    public override void Hide()
    {
        AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanSayFour, 101);
        AudioManger.Instance.UnPauseMusic();
        AudioManger.Instance.UnPauseSound();
        DOTween.Kill(transform, false);
        // Deactivation is left to HideCall in OnComplete so the slide-out can still be seen.
        transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
        UIController.Instance.Hide(UIBoxType.AoteJiazhuBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        Hide();
    }

    private void HideCall()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called from Init. Each call spawns four more items, one per model type from 2 to 5.
    /// </summary>
    private void InitAotemanItem()
    {
        SpawnPool ConstructionItemPool = PoolManager.Pools["ItemPrefabPool"];
        for (int i = 2; i <= 5; i++)
        {
            Transform Aoteman = ConstructionItemPool.Spawn("AoteJiazhuItem");
            Aoteman.name = "Aoteman" + i;
            Aoteman.parent = AotemanContainer;
            // x = -154 + 100*(i-2), which gives -154, -54, 46 and 146 for i = 2 to 5.
            Aoteman.localPosition = new Vector3(FirstItemPosX + ItemWidth * (i - 2), 24, 0);
            Aoteman.GetComponent<AoteJiazhuItem>().Init(i);
        }
    }

    #region ButtonCallback

    /// <summary>
    /// Callback from the pay manager. Only the string "Success" unlocks and pays out.
    /// </summary>
    void BuyAoteJiazhuCallBack(string result)
    {
        //第几行的英雄，不需要行标，没有英雄行 1-根据100类型
        int rowCount = ModelData.Instance.GetDataRow();
        int maxRow = 5;//截止到第5行
        // Snapshot taken before any unlock, so rows unlocked in this loop don't change the checks.
        int[] curModelState = SingletonBase<PlayerData>.Instance.GetModelState();
      
        if (result.CompareTo("Success") == 0)
        {

            //播放声音
            AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
            Hide();
            for (int i = 1; i <= maxRow; i++)
            {
                //解锁未拥有的
                bool hasModel = false;
                for (int j = 0; j < curModelState.Length; j++)
                {
                    // The row is the state divided by 100. For example, 302 belongs to row 3, and
                    // a missing row 4 is unlocked with state 401.
                    if (curModelState[j] / 100 == i)
                    {
                        hasModel = true;
                    }
                }
                if (!hasModel)
                {
                    SingletonBase<PlayerData>.Instance.UpdateModelState(i * 100 + 1);
                }
                ModelBox.Instance.AoteJiazhuBtn.SetActive(false);

            }
            //返回金钱
            SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, returnCoinCount);
            // Pays out the totals from the last Show. Models unlocked just now don't change them.
            SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Jewel, returnJewelCount);
            
            //成就检测
            NewAchievementCheckManager.Instance.Check(NewAchievementType.Toal_PlayerCount,
                SingletonBase<PlayerData>.Instance.GetModelState().Length);
            // The achievement check before this runs on the model count after unlocking.
            AchievementBox.Instance.Refresh();

            // Reports the jewel count after the payout.
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_AoteJiaZu_package, new string[]{
                "用户钻石数.",SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()
        });
            

        }
        else
        {
            // On failure the box stays open and nothing changes.
            Debug.Log("buy aotejiazhu fail");
        }
    }

    #endregion

    #region 点击
    private void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101);
        Hide();
    }

    private void BuyBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        PayBuild.PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(PayItemType.JueseGfit),BuyAoteJiazhuCallBack);
    }

    #endregion
}
