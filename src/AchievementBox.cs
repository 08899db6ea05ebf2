/*
 * Builds and shows the achievement list box: Init runs one-off achievement checks, spawns one row
 * per achievement id, sizes the scroll area, updates the corner badge count and then reorders
 * rows. ItemListSort reorders rows only by shifting their local Y in steps of ItemHeight, so
 * ItemList keeps id order while screen order changes. Show slides the box in and sorts again, and
 * Hide asks UIController to hide it, then deactivates the object once its slide-out finishes.
 */
using System.Collections.Generic;
using DG.Tweening;
using Holoville.HOTween;
using UnityEngine;

public class AchievementBox : UIBoxBase
{
	[HideInInspector]
	public static AchievementBox Instance;
	public Transform ItemContainer;
	public tk2dUIScrollableArea ScrollableArea;
	private int AchimentCount;
	private Object ItemObj;
	private Transform ItemTran;
	private List<Transform> ItemList = new List<Transform>();
	private float ItemStartPosY = 134f;
	private float ItemHeight = 185f;

	private float playTime = 0.4f;
	private Vector3 hidePos = GlobalConst.TopHidePos;


	public override void Init()
	{
		//每日成就检测
		MonoSingletonBase<NewAchievementCheckManager>.Instance.Init();
		//一次性检测
		//累计雇佣英雄
		MonoSingletonBase<NewAchievementCheckManager>.Instance.Check(NewAchievementType.Toal_PlayerCount,PlayerData.Instance.GetModelState().Length);
		//解锁所有技能
		MonoSingletonBase<NewAchievementCheckManager>.Instance.Check(NewAchievementType.Have_FullSkill,PlayerData.Instance.GetSkillManJiCount());
		Instance = this;

		AchimentCount = PlayerData.Instance.GetNewAchievementIds().Length;
		if (null == ItemObj)
		{
			ItemObj = Resources.Load("UIScene/AchievementItem");
		}

		// Rows are built only while the container is empty, so repeated Init calls reuse the rows
		// already held in ItemList.
		if (0 == ItemContainer.childCount)
		{
			 int[] achievementIds = PlayerData.Instance.GetNewAchievementIds();
			for (int i = 0; i < AchimentCount; i++)
			{
				 ItemTran = ((GameObject)Object.Instantiate(ItemObj)).transform;
				ItemTran.parent = ItemContainer;
				// Rows stack downward from 134: index 0 sits at 134, index 1 at -51 and index 2 at
				// -236.
				ItemTran.localPosition = new Vector3(0, ItemStartPosY - ItemHeight * i, 0);

				ItemTran.GetComponent<NewAchievementItem>().Init(achievementIds[i],i);
				ItemList.Add(ItemTran);
			}
		}
		// Five achievements give a content length of (5-2)*200 = 600.
		ScrollableArea.ContentLength = (AchimentCount-2)*200;
		RefreshInfo();
		ItemListSort();
	}

	public void RefreshInfo()
	{
		// Counts states equal to 1 into the corner badge, restarting from 0 so repeated calls
		// don't add up.
		DuplicateBoxManage.Instance.NewAchievementCornerScr.Times = 0;
		for (int i = 0; i < PlayerData.Instance.GetNewAchievementState().Length; i++)
		{
			if(PlayerData.Instance.GetNewAchievementState()[i]==1)
			{
				DuplicateBoxManage.Instance.NewAchievementCornerScr.Times++;
			}
		}
	}

	//列表的排序  逻辑有点绕 自己推
	public void ItemListSort()
	{
		//拿到可领取的
		//找到 旁边 然后调为最上
		//之前领取过的  
		//有一个前提 就是当领取的时候 界面没有打开过  那么每个元素(除可领取和已领取之后)都没有往上变
		int[] curState = PlayerData.Instance.GetNewAchievementState();
		int[] alreadyGetId = PlayerData.Instance.GetNewAchievementAreadyIsGet();
		int curLength = alreadyGetId.Length;
		// Uses the same i for curState, alreadyGetId and ItemList, so all three must hold at least
		// curLength entries in the same id order.
		for (int i = 0; i < curLength; i++)
		{
			//把可领取的 置为最上
			if (curState[i] == 1)
			{
				// Example with rows at 134, -51 and -236 where row 2 is claimable: the two rows
				// above it drop to -51 and -236, and row 2 takes the top slot at 134.
				Vector3 movedItemPos = ItemList[i].localPosition;
				for (int j = 0; j < ItemList.Count; j++)
				{
					if (ItemList[j].localPosition.y > movedItemPos.y)
					{
						ItemList[j].localPosition -= Vector3.up*ItemHeight;
					}
				}
				ItemList[i].localPosition = new Vector3(0, ItemStartPosY, 0);
			}
			//已领取过的 重到最上变为重到最下
			else if(0!=alreadyGetId[i])
			{
				Vector3 movedItemPos = ItemList[i].localPosition;
				for (int j = 0; j < ItemList.Count; j++)
				{
					if (ItemList[j].localPosition.y < movedItemPos.y)
					{
						ItemList[j].localPosition += Vector3.up * ItemHeight;
					}
				}
				// Rows below it move up one slot to close the gap, and it takes the slot
				// curLength-1 steps below the top.
				ItemList[i].localPosition = new Vector3(0, ItemStartPosY - ItemHeight * (curLength - 1), 0);
			}
		}
	}

	public void Refresh()
	{
		for (int i = 0; i < ItemList.Count; i++)
		{
			ItemList[i].GetComponent<NewAchievementItem>().Refresh();
		}
	}
	
	public override void Show()
	{
		transform.localPosition = hidePos;
		gameObject.SetActive(true);

		// Kills a hide slide still running, so its HideCall does not close the box just shown.
		transform.DOKill();
		if (QualitySetting.IsHighQuality)
		{
			playTime = 0.5f;
			transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutElastic);
		}
		else
		{
			playTime = 0.3f;
			transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.InOutBack);
		}

		// Sorting again on each Show picks up states that changed while the box was hidden.
		ItemListSort();
	}

	// 隐藏
	public override void Hide()
	{
		playTime = 0.3f;

		UIController.Instance.Hide(UIBoxType.AchievementBox);

		// Slides to the mirror of the start offset, and HideCall deactivates the box only when
		// that slide ends.
		transform.DOLocalMove(-hidePos, playTime).SetEase(Ease.InOutBack).OnComplete(HideCall);
	}

	private void HideCall()
	{
		gameObject.gameObject.SetActive(false);
	}

	public override void Back()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);
		Hide();
	}


	private void CloseCenterOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick);
		Hide();
	}
}
