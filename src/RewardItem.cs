/*
 * Fills one reward cell: each setter pushes an icon name or count string into its bound sprite or
 * text mesh, and ShowRewardPS starts the attached particle effect.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class RewardItem : MonoBehaviour {
    //Comm for signIn and rankReward
    public tk2dSprite iconSprite;
    //相同物品数量文字
    public EasyFontTextMesh countText;

    //For RankReward
    //通用other
    public GameObject RewardContent;

    //奖励图
    public tk2dSprite RewardTypeSprite;
    //奖励文字
    public EasyFontTextMesh RewardCountText;

    //奖励粒子特效
    public ParticleSystem RewardPS;

    public void SetIconSprite(string iconName)
    {
        iconSprite.SetSprite(iconName);
    }

    public void SetCountText(string count)
    {
        countText.text = count;
    }

    public void SetRewardTypeSprite(string iconName)
    {
        RewardTypeSprite.SetSprite(iconName);
    }

    public void SetRewardCountText(string count)
    {
        RewardCountText.text = count;
    }

    public void SetRewardContent(bool showRewardContent)
    {
        RewardContent.SetActive(showRewardContent);
        // The count text always gets the opposite state of RewardContent. True shows the reward
        // group and hides the plain count; false does the reverse.
        countText.gameObject.SetActive(!showRewardContent);
    }

    /// <summary>
    /// 播放奖励图标粒子特效
    /// </summary>
    public void ShowRewardPS()
    {
        RewardPS.Play();
    }
}
