/*
 * Display item for a finish-all achievement entry, holding scene references for its progress bar,
 * count text, award slots, title and buttons. It joins the shared static AchievementChange handler
 * list while enabled and leaves it when disabled.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class FinishAllAchievementItem : MonoBehaviour
{
    public GameObject progressBar;
    public tk2dTextMesh countText;
    public Transform AwardContainer;
    public Transform GetedTran;
    public Transform GetBtnTran;
    public EasyFontTextMesh Title;
    
    private int curFinishCount;
    private int[] curAwardNum;
    private int[] curAwardType;
    private UnityEngine.Object achievementAwardItemObj;
    private Transform achievementAwardItemTran;
    private int isGet;
    private string[] iconName = new string[] { "score", "golden_1", "jewel", "protect_shield", "jingdouyun", "duble_coin", "must_kill" };
    private int itemType;
    private int state;
    private int totalFinishCount;

    private void AchievementChange(int count)
    {
    }

    public void GetBtn()
    {
    }

    public void Init(int type)
    {
    }

    private void OnDisable()
    {
        // Removing the same method on disable keeps the static list from holding and calling a
        // disabled or destroyed item.
        AchievementCheckManage.AchievementChange -= new AchievementCheckManage.AchievementChangeHandler(this.AchievementChange);
    }

    private void OnEnable()
    {
        AchievementCheckManage.AchievementChange += new AchievementCheckManage.AchievementChangeHandler(this.AchievementChange);
    }
}
