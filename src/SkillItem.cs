/*
 * Displays one skill row and performs its upgrade. The skill id packs family and level: id / 100 *
 * 100 is the family key used for data lookups, and id % 100 is the level. Upgrading spends the
 * item named by SkillData, stores id + 1 in PlayerData, and re-runs Init to redraw the row.
 */
using UnityEngine;
using System;

/// <summary>
/// 技能项
/// </summary>
public class SkillItem : MonoBehaviour
{
	//技能图片
    public tk2dSprite SkillIcon;
	//技能文本
    public EasyFontTextMesh SkillDesc;
	//升级类型
    public tk2dSprite CostType;
	//升级数量
    public EasyFontTextMesh CostCount;
    //升级的增强图片
    public Transform BuffFrontStar;
	// 升级按钮
    public Collider UpgradeBt ;
	// 升级按钮文本
    public EasyFontTextMesh UpgradeBtText;
	// 技能图片名字
    public EasyFontTextMesh SkillIconName;
	//满级显示
	public Transform ManJiTran;
	// 技能ID
    private int SkillId;
	//技能等级
	private int skillLevel;
	//升级类型数量
	private int UpgradeTypeCount;
    //最大技能等级
    private int MaxSkillLevel = 10;
	
	// 初始化
	public void Init(int skillId)
	{
		SkillId = skillId;
        //设置技能等级
		skillLevel = SkillId % 100;
        //获取技能的id
		int baseSkillId = SkillId/100*100;
        // Five stars show ten levels in halves. At level 5, level / 2 = 2 fills stars 0 and 1,
        // star 2 is half since 5 > 4, and stars 3 and 4 are empty.
        for (int i = 0; i < MaxSkillLevel / 2; i++)
        {
            //如果技能等级较大
            if (skillLevel / 2 > i)
            {
                //设置为满的值
                BuffFrontStar.GetChild(i).GetComponent<tk2dClippedSprite>().clipTopRight = new Vector2(1, 1);
            }
            else if (skillLevel > i * 2)
            {
                //设置为一半的值
                BuffFrontStar.GetChild(i).GetComponent<tk2dClippedSprite>().clipTopRight = new Vector2(0.5f, 1);
            }
            else
            {
                //设置为无的值
                BuffFrontStar.GetChild(i).GetComponent<tk2dClippedSprite>().clipTopRight = new Vector2(0, 0);
            }
        }
		
		// At level 10 or above, the upgrade controls are hidden and the full-level marker is
		// shown.
		if(skillLevel >= MaxSkillLevel)
        {
            //关闭升级按钮判定
            UpgradeBt.enabled = false;
			//关闭升级按钮显示
			UpgradeBt.gameObject.SetActive(false);
			//显示满级显示
			ManJiTran.gameObject.SetActive(true);
			//关闭升级类型显示
			CostType.gameObject.SetActive(false);
			//关闭升级数量显示
			CostCount.gameObject.SetActive(false);
        }
        else
        {
            //开启升级按钮判定
            UpgradeBt.enabled = true;

            UpgradeBtText.text = "升级";
            //获取技能升级数据 
            int[] upgradeCounts = SkillData.Instance.GetUpgradeCount(baseSkillId);
            //获取升级所需要的数量
            UpgradeTypeCount = upgradeCounts[skillLevel];
            //设置升级数量显示
            CostCount.text = UpgradeTypeCount.ToString();
            
        }
		
		// 设置技能图标
		SkillIcon.SetSprite(SkillData.Instance.GetSkillIcon(baseSkillId));
		// 设置技能描述
		SkillDesc.text = SkillData.Instance.GetSkillDesc(baseSkillId);
		// 设置技能的名字
		SkillIconName.text = SkillData.Instance.GetSkillName(baseSkillId);
	}
    /// <summary>
    /// 升级技能
    /// </summary>
    private void UpgradeSkill()
	{
        //获取升级类型
        string type = SkillData.Instance.GetUpgradeType(SkillId / 10 * 10);

        //使用枚举类型转换获取物品类型
        PlayerData.ItemType itemType = (PlayerData.ItemType)Enum.Parse(typeof(PlayerData.ItemType), type);

        //如果物品数量不少于升级需要的数量
		if (SingletonBase<PlayerData>.Instance.GetItemNum(itemType) >= UpgradeTypeCount)
		{
            // 减去相应的物品数量
            SingletonBase<PlayerData>.Instance.ReduceItemNum(itemType, UpgradeTypeCount);
            //应用到技能数据
            SingletonBase<PlayerData>.Instance.SetSkillState((SkillId / 100), SkillId + 1);
            //更新
			Init(SkillId + 1);
			//成就统计 (an upgrade made now, not a level loaded at start)
			MonoSingletonBase<AchievementCheckManage>.Instance.Check(AchievementType.Meiri_UpgradeSkillCount, 1);
			MeiriAchievementBox.Instance.Refresh();
			// 满级成就 (Init above has already raised skillLevel)
			if(skillLevel == MaxSkillLevel)
			{
				int count = SingletonBase<PlayerData>.Instance.GetSkillManJiCount();
				SingletonBase<PlayerData>.Instance.SetSkillManJiCount(count + 1);
				MonoSingletonBase<NewAchievementCheckManager>.Instance.Check(NewAchievementType.Have_FullSkill, count + 1);
				AchievementBox.Instance.Refresh();
			}
		}
		else
		{
			// When the player is short, coin and jewel shortfalls open the matching gift offer
			// with UpgradeSkill itself as the callback; other item types are only logged.
			switch (itemType)
			{
                //如果是钱币不足
				case PlayerData.ItemType.Coin:
					GiftBox.Instance.Show(PayItemType.CoinGift, UpgradeSkill);
					break;
                //如果是钻石
				case PlayerData.ItemType.Jewel:
					GiftBox.Instance.Show(PayItemType.JewelGift, UpgradeSkill);
					break;
                //默认打印日志
				default:
					Debug.Log("upgrade itemType: " + itemType.ToString());
					break;
			}
		}
	}
	
	private void UpgradeBtBtOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
		UpgradeSkill();
	}
	
}
