/*
 * Shows the reward for a given sign-in day and grants it when the confirm button is pressed.
 * InitData must run first: it loads the reward id and count arrays for the day, spawns pooled
 * RewardItem views under ItemContainer, and records whether the player already owns a model of
 * type 7. SureBtnOnClick reads those same fields, so what the player receives matches what was
 * drawn. That includes the day-seven case, which shows and grants model 701 in place of the third
 * reward when no such model is owned.
 */
using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 签到奖励框
/// </summary>
public class SignInRewardBox : UIBoxBase
{
	//单例
	public static SignInRewardBox Instance;
	// 物品容器
	public Transform ItemContainer;

	//奖励id数组
	private int[] rewardIdArr;
	//奖励数量数组
	private int[] rewardCountArr;
	// 签到数
	private int SignInCount;
	// 是否有model
    private bool hasModel;
    public override void Init()
    {
		Instance = this;
    }
	/// <summary>
	/// 用签到天数初始化数据
	/// </summary>
	/// <param name="SignInCount">Sign in count.</param>
	public void InitData(int SignInCount)
	{
		this.SignInCount = SignInCount;
		//得到奖励的id数组
		rewardIdArr = SignInData.Instance.GetRewardIdArr(SignInCount);
		//得到奖励的数量数组
		rewardCountArr = SignInData.Instance.GetRewardCountArr(SignInCount);
        PathologicalGames.SpawnPool itemPool = PathologicalGames.PoolManager.Pools["ItemPrefabPool"];
        // Day seven lays out three rewards; every other day shows just the first entry of each
        // array.
        if(SignInCount == 7)
        {
            hasModel = false;
            int[] modelStates = SingletonBase<PlayerData>.Instance.GetModelState();
            // Any owned model whose type is 7 counts, and the loop stops at the first match.
            for (int i = 0; i < modelStates.Length; i++)
            {
                if (IDTool.GetModelType(modelStates[i]) == 7)
                {
                    hasModel = true;
                    break;
                }
            }

            for (int i = 0; i < 3; i++)
            {
                Transform itemTran = itemPool.Spawn("RewardItem");
                itemTran.parent = ItemContainer;
                itemTran.name = "RewardItem" + i;
                // Slots are 150 units apart and centred on the container: i = 0, 1, 2 gives x =
                // -150, 0, 150.
                itemTran.localPosition = new Vector3((i - 1) * 150, 0, 0);
                RewardItem item = itemTran.GetComponent<RewardItem>();
                // Only the third slot can be replaced by the model; the first two always show
                // their listed reward.
                if (i == 2)
                {
                    // 如果cat模型还没有拥有，设置为cat头像
                    if (!hasModel)
                    {
                        // Shows the icon and name of model 701 with no count, matching the grant
                        // made in SureBtnOnClick.
                        item.SetIconSprite(ModelData.Instance.GetPlayerIcon(701));
                        item.SetCountText(ModelData.Instance.GetName(701));
                    }
                    else
                    {
                        //设置对应的图标
                        item.SetIconSprite(RewardData.Instance.GetIconName(rewardIdArr[i]));
                        //获取对应的奖励类型
                        PlayerData.ItemType type = RewardData.Instance.GetItemType(rewardIdArr[i]);
                        //如果是钱币，设置为带钱币类型的显示
                        if (type == PlayerData.ItemType.Coin)
                        {
                            item.SetRewardContent(true);
                            // Coin rewards use a separate type sprite whose name is the
                            // lower-cased enum name plus "_icon", so Coin gives "coin_icon", and
                            // the amount goes in its own text field.
                            item.SetRewardTypeSprite(type.ToString().ToLower() + "_icon");
                            item.SetRewardCountText(rewardCountArr[i].ToString());
                        }
                        else
                        {
                            item.SetRewardContent(false);
                            // Other rewards put name and amount in one text: the item name, a
                            // literal x, then the count.
                            item.SetCountText(RewardData.Instance.GetName(rewardIdArr[i]) + "x" + rewardCountArr[i].ToString());
                        }
                    }
                }
                else
                {
                    //设置对应的图标
                    item.SetIconSprite(RewardData.Instance.GetIconName(rewardIdArr[i]));
                    //获取对应的奖励类型
                    PlayerData.ItemType type = RewardData.Instance.GetItemType(rewardIdArr[i]);
                    //如果是钱币，设置为带钱币类型的显示
                    if (type == PlayerData.ItemType.Coin)
                    {
                        item.SetRewardContent(true);
                        item.SetRewardTypeSprite(type.ToString().ToLower() + "_icon");
                        item.SetRewardCountText(rewardCountArr[i].ToString());
                    }
                    else
                    {
                        item.SetRewardContent(false);
                        item.SetCountText(RewardData.Instance.GetName(rewardIdArr[i]) + "x" + rewardCountArr[i].ToString());
                    }
                }

                //显示奖励粒子
                item.ShowRewardPS();
            }
        }
        else
        {
            Transform itemTran = itemPool.Spawn("RewardItem");
            itemTran.parent = ItemContainer;
            itemTran.name = "RewardItem0";
            itemTran.localPosition = Vector3.zero;
            RewardItem item = itemTran.GetComponent<RewardItem>();
            
            //设置对应的图标
            item.SetIconSprite(RewardData.Instance.GetIconName(rewardIdArr[0]));
            //获取对应的奖励类型
            PlayerData.ItemType type = RewardData.Instance.GetItemType(rewardIdArr[0]);
            //如果是钱币，设置为带钱币类型的显示
            if (type == PlayerData.ItemType.Coin)
            {
                item.SetRewardContent(true);
                item.SetRewardTypeSprite(type.ToString().ToLower() + "_icon");
                item.SetRewardCountText(rewardCountArr[0].ToString());
            }
            else
            {
                item.SetRewardContent(false);
                item.SetCountText(RewardData.Instance.GetName(rewardIdArr[0]) + "x" + rewardCountArr[0].ToString());
            }

            //显示奖励粒子
            item.ShowRewardPS();
        }
	}

	public override void Show()
	{
		this.gameObject.SetActive(true);
		// Appears instantly at the shown position; unlike SkillBox, there is no tween.
		transform.localPosition = GlobalConst.ShowPos;
	}

	public override void Hide()
	{
		this.gameObject.SetActive(false);
		// Parks the box off-screen to the left, then reports the close to UIController.
		transform.localPosition = GlobalConst.LeftHidePos;
		UIController.Instance.Hide(UIBoxType.SignInRewardBox);
	}

	/// <summary>
	/// Left empty, so the back action does not close this box; only the confirm button does.
	/// </summary>
	public override void Back()
	{}

	/// <summary>
	/// 确定按钮点击
	/// </summary>
	private void SureBtnOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
		// Both this box and the sign-in box close before the reward is granted.
		Hide();
		SignInBox.Instance.Hide();

		//给予玩家奖励
		if(SignInCount == 7)
		{
            //如果没有cat模型
            if (!hasModel)
            {
                // 给其他物品
                for (int i = 0; i < rewardIdArr.Length - 1; i++)
                {
                    SingletonBase<PlayerData>.Instance.AddItemNum(RewardData.Instance.GetItemType(rewardIdArr[i]), rewardCountArr[i]);
                }
                // 更改cat模型状态
                SingletonBase<PlayerData>.Instance.UpdateModelState(701);
            }
            else
            {
                // 给其他物品
                for (int i = 0; i < rewardIdArr.Length; i++)
                {
                    SingletonBase<PlayerData>.Instance.AddItemNum(RewardData.Instance.GetItemType(rewardIdArr[i]), rewardCountArr[i]);
                }
            }
		}
		else
		{
			// Other days grant only the first reward, the one InitData displayed.
			SingletonBase<PlayerData>.Instance.AddItemNum(RewardData.Instance.GetItemType(rewardIdArr[0]),rewardCountArr[0]);
		}
	}
}
