/*
 * Lists the player's skills as pooled SkillItem rows and animates the panel in from the top and
 * out to the bottom. The panel is deactivated once the exit tween ends.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 技能框
/// </summary>
public class SkillBox : UIBoxBase {

	//物品容器
	public Transform SkillContainer;
    //技能状态数组
    private int[] skillState;
	
	// 初始化
	public override void Init()
	{
        //获取物品对象池
		PathologicalGames.SpawnPool itemPool = PathologicalGames.PoolManager.Pools["ItemPrefabPool"];
        //加载玩家技能状态
        skillState = SingletonBase<PlayerData>.Instance.GetSkillState();
        // Rows are spawned only into an empty container, so calling Init again does not duplicate
        // them; rows already present are not re-initialised here.
        if (SkillContainer.childCount == 0)
        {
	        for(int i = 0; i < skillState.Length; i++)
	        {  	
                Transform itemTran = itemPool.Spawn("SkillItem");
                itemTran.parent = SkillContainer;
                itemTran.name = "SkillItem" + i;
                // Rows step down 135 units from y = 140, giving 140, 5 and -130 for the first
                // three.
                itemTran.localPosition = new Vector3(0, 140 - 135 * i, 0);
		        itemTran.GetComponent<SkillItem>().Init(skillState[i]);
		    }
		}
    }
	
	//显示技能值框
	public override void Show()
	{
		gameObject.SetActive(true);
		transform.localPosition = GlobalConst.TopHidePos;
		// Stopping any running tween without completing it keeps a pending Hide from firing
		// HideCall and deactivating the box just shown.
		transform.DOKill(false);
        //是否高质量
		if(QualitySetting.IsHighQuality)
			//设置位置
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
		else
			transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
	}
	
	// 隐藏技能框
	public override void Hide()
	{
		transform.DOKill(false);
		transform.DOLocalMove(GlobalConst.BottomHidePos, GlobalConst.PlayTime).SetEase(Ease.OutBack).OnComplete(HideCall);
		// UIController is told at once, before the exit tween finishes.
		UIController.Instance.Hide(UIBoxType.SkillBox);
	}
	// 隐藏调用
	private void HideCall()
	{
		gameObject.SetActive(false);
	}
	
	// 返回
	public override void Back()
	{
		Hide();
	}
	// 关闭按钮
	public void CloseBtn()
    {
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101);
		Hide();
    }
}
