/*
 * Fills and animates the panel that introduces the selected level: its number as digit sprites,
 * its target icon and text, and the rewards for each star. Show reads the selected level and fills
 * every part through InitLevelInfoBox. It then slides the panel from LeftHidePos to ShowPos. Hide
 * slides it back and deactivates it only when that tween ends. The start and close handlers both
 * play the click sound; one sets the game mode and loads the game scene, and the other hides the
 * panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class LevelInfoBoxControl : UIBoxBase
{
    public tk2dSprite TargetIcon;
    public Transform Target;
    public EasyFontTextMesh Desc;

    public List<Transform> AwardGOList;
    public tk2dSprite[] TitleSprite;
    private int CurLevel;

    public override void Init()
    {

    }

    public override void Show()
    {
        // The panel is positioned and filled before activation, so it does not appear with the
        // previous level's contents.
        transform.localPosition = GlobalConst.LeftHidePos;
        InitLevelInfoBox();
        gameObject.SetActive(true);

        //位移动画
        //控制移动播放方式
        transform.DOKill();
        // Earlier move tweens are killed just above, so a Hide still in flight cannot fight this
        // slide. High quality uses an elastic overshoot; otherwise a plainer back ease is used.
        if (QualitySetting.IsHighQuality)
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
        else
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
    }

    public override void Hide()
    {      
        transform.DOKill();
        // Deactivation waits for the slide to finish through HideCall, while UIController is told
        // at once.
        transform.DOLocalMove(GlobalConst.LeftHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
        UIController.Instance.Hide(UIBoxType.LevelInfoBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        Hide();
    }

    void HideCall()
    {
        gameObject.SetActive(false);     
    }
    /// <summary>
    /// 初始化关卡简介面板
    /// </summary>
    public void InitLevelInfoBox()
    {
        CurLevel = PlayerData.Instance.GetSelectedLevel();
        SetLevelTarget();
        SetLevelAward();
        SetLevelTitle();
    }
    /// <summary>
    /// 设置关卡标题标识
    /// </summary>
    void SetLevelTitle()
    {
        // Levels 1-9 show one centred digit in slot 3, with slot 2 hidden. Levels 10-99 split into
        // tens and units; for example, 37 puts font_3 in slot 2 and font_7 in slot 3. Slots 0 and
        // 1 frame the digits and spread wider for two. Levels of 100 or more match neither branch
        // and keep the prior layout.
        if(CurLevel<10)
        {
            TitleSprite[0].transform.localPosition = new Vector3(-65, 0, 0);
            TitleSprite[1].transform.localPosition = new Vector3(65, 0, 0);
            TitleSprite[2].gameObject.SetActive(false);
            TitleSprite[3].transform.localPosition = Vector3.zero;
            TitleSprite[3].SetSprite("font_" + CurLevel);
        }
        else if(CurLevel<100)
        {
            TitleSprite[0].transform.localPosition = new Vector3(-85, 0, 0);
            TitleSprite[1].transform.localPosition = new Vector3(85, 0, 0);
            TitleSprite[2].transform.localPosition = new Vector3(-26, 0, 0);
            TitleSprite[3].transform.localPosition = new Vector3(26, 0, 0);

            TitleSprite[2].gameObject.SetActive(true);
            TitleSprite[2].SetSprite("font_" + CurLevel / 10);
            TitleSprite[3].SetSprite("font_" + CurLevel % 10);
        }
    }
    /// <summary>
    /// 设置当前关卡目标
    /// </summary>
    void SetLevelTarget()
    {
        string targetStr = LevelData.Instance.GetLevelTargetStr(CurLevel);
        // The target string is read as sprite:before|after, and the count at index 2 of the count
        // array goes between the two halves. For example, a:b|c with count 5 gives b5c.
        string[] parts = targetStr.Split(':');
        string sprName = parts[0];
        string desc = parts[1];
        string[] descParts = desc.Split('|');
        int[] targetCountArr = LevelData.Instance.GetLevelTargetCountArr(CurLevel);
        TargetIcon.SetSprite(sprName);
        Desc.text = descParts[0] + targetCountArr[2] + descParts[1];
    }
    /// <summary>
    /// 设置关卡达成奖励
    /// </summary>
    void SetLevelAward()
    {
        // Stars run from 1 to AwardGOList.Count, and each star fills the award group at index
        // star-1.
        for(int i=1; i<=AwardGOList.Count; i++)
        {
            SetLevelAward(i);
        }
    }
    /// <summary>
    ///  设置某个星级所对应的奖励
    /// </summary>
    /// <param name="star"></param>
    void SetLevelAward(int star)
    {
        string awardStr = LevelData.Instance.GetLevelAwardStarStr(star, CurLevel);
        string[] awardParts = awardStr.Split('|');   
        int lastStar=PlayerData.Instance.GetLevelStarState(CurLevel);
        for (int i = 0; i < awardParts.Length; i++)
        {
            // Each award entry is '='-separated, with the sprite name at index 2 and the amount at
            // index 3. Entry i fills child Award{i}, counting from 0.
            string[] awardDetails = awardParts[i].Split('=');
            string awardName = awardDetails[2];
            int awardCount = int.Parse(awardDetails[3]);
            string countstr;
            tk2dSprite icon = AwardGOList[star-1].FindChild("Award"+i).FindChild("Icon").GetComponent<tk2dSprite>();
            // 奖励图片名称
            icon.SetSprite(awardName);
                //水果
            if(awardName.CompareTo("Fruits_1") == 0 || awardName.CompareTo("Fruits_2") == 0 || awardName.CompareTo("Fruits_3") == 0 || awardName.CompareTo("Fruits_4") == 0)
            {
                countstr = "X" + awardCount;
                // Scale is set in every branch because the icons are reused across levels and must
                // not keep an earlier enlargement.
                icon.scale = new Vector3(1.5f, 1.5f, 1.5f);
            }
                //金币
            else if (awardName.CompareTo("golden") == 0)
            {
                countstr = awardCount.ToString();
                icon.scale = new Vector3(1f, 1f, 1f);
            }
                //钻石
            else if(awardName.CompareTo("jewel_1")==0 || awardName.CompareTo("jewel_2")==0 || awardName.CompareTo("jewel_3")==0)
            {
                countstr = awardCount.ToString();
                icon.scale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                countstr = "X" +awardCount;
                icon.scale = new Vector3(1f, 1f, 1f);
            }
            AwardGOList[star-1].FindChild("Award" + i).FindChild("Count").GetComponent<tk2dTextMesh>().text = countstr;
        }
    }

    void StartGameBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        PlayerData.Instance.SetGameMode(PlayerData.GameMode.XunBao.ToString());
        GlobalConst.SceneName = SceneStyle.GameScene;
        LoadingPage.Instance.LoadScene();
    }

    void CloseBtOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        Hide();
    }
}
