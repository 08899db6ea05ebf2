/*
 * Runs the daily achievement box: Init spawns one pooled row per daily achievement id, marks a row
 * as claimed when its id appears in the already-got list, and starts the daily check manager.
 * Refresh re-inits every spawned row from fresh player data and then recounts claimable rows,
 * which also toggles the all-receive button. Closing the box hides it with a slide, then runs the
 * static afterCloseCallBack once and clears it.
 */
using System.Collections.Generic;
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

public class MeiriAchievementBox : UIBoxBase
{
	[HideInInspector]
	public static MeiriAchievementBox Instance;

	public Transform meiriAchievementItemContainer;
	public GameObject AllReceiveObj;
	private Transform achievementItemTran;
	private float scrollableAreaContentLength;
	private int totalAchieveCount;
	private int[] curMeiriAchievementIds;
	private int[] meiriAlreadyGet;
	public static System.Action afterCloseCallBack;

	private float playTime = 0.4f;
	private Vector3 hidePos = GlobalConst.TopHidePos;

	private List<Transform> ItemTranList = new List<Transform>();

	private void InitItem()
	{
		InitMeiRi();
	}

	private void InitMeiRi()
	{
		SpawnPool curSpawnPool = PoolManager.Pools["ItemPrefabPool"];
		// Rows are spawned only into an empty container, so a second Init keeps the existing rows
		// and ItemTranList.
		if (0 != meiriAchievementItemContainer.childCount)
		{
			return;
		}
		curMeiriAchievementIds = PlayerData.Instance.GetMeiRiAchievementIds();
		meiriAlreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();
		
		if (curMeiriAchievementIds != null)
		{
			for (int i = 0,length = curMeiriAchievementIds.Length; i < length; i++)
			{
				achievementItemTran = curSpawnPool.Spawn("MeiriAchievementItem");
				achievementItemTran.parent = meiriAchievementItemContainer;
				// Rows step down by 140 starting at 140: index 0 sits at 140, index 1 at 0 and
				// index 2 at -140.
				achievementItemTran.localPosition = new Vector3(0, 140 * (1-i), 0);
				bool alreadyGet = false;
				// A null already-got list leaves every row unclaimed.
				if (meiriAlreadyGet != null)
				{
					for (int j = 0; j < meiriAlreadyGet.Length; j++)
					{
						if (meiriAlreadyGet[j] == curMeiriAchievementIds[i])
						{
							alreadyGet = true;
							break;
						}
					}
				}
				achievementItemTran.GetComponent<AchievementItem>().Init(curMeiriAchievementIds[i], i, alreadyGet);
				
				ItemTranList.Add(achievementItemTran);
			}
		}
	}
	
	public void Refresh()
	{
		curMeiriAchievementIds = PlayerData.Instance.GetMeiRiAchievementIds();
		meiriAlreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();
		// Reads the fresh id array by row index, so it must hold at least as many ids as there are
		// spawned rows.
		for (int i = 0; i < ItemTranList.Count;i++)
		{
			bool alreadyGet = false;
			if (meiriAlreadyGet != null)
			{
				for (int j = 0; j < meiriAlreadyGet.Length; j++)
				{
					if (meiriAlreadyGet[j] == curMeiriAchievementIds[i])
					{
						alreadyGet = true;
						break;
					}
				}
			}
			ItemTranList[i].GetComponent<AchievementItem>().Init(curMeiriAchievementIds[i], i, alreadyGet);
		}
		this.GetTotalAchieveCount();
	}

	private void RemoveChildren(Transform parent)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			// Destroy is deferred to the end of the frame, so childCount stays fixed during the
			// loop and every child is reached.
			Destroy(parent.GetChild(i).gameObject);
		}
	}

	public int GetTotalAchieveCount()
	{
		totalAchieveCount = 0;
		
		int[] meiriAchievementIds = PlayerData.Instance.GetMeiRiAchievementIds();
		int[] meiriAlreadyGet = PlayerData.Instance.GetMeiRiAlreadyGet();
		if (meiriAchievementIds != null)
		{
			for (int i = 0; i < meiriAchievementIds.Length; i++)
			{
				bool alreadyGet = false;
				if (meiriAlreadyGet != null)
				{
					for (int j = 0; j < meiriAlreadyGet.Length; j++)
					{
						if (meiriAlreadyGet[j] == meiriAchievementIds[i])
						{
							alreadyGet = true;
							break;
						}
					}
				}
				if (alreadyGet)
				{
					continue;
				}
				// Reads progress by position i, the same way AchievementItem.Init reads it.
				int curCount = (int)PlayerData.Instance.GetMeiRiState(i);
				int targetNum = AchievementData.Instance.GetTargetNum(meiriAchievementIds[i]);
				
				// Example: progress 5 against a target of 5 counts, 4 of 5 doesn't; claimed rows
				// were already skipped above.
				if (curCount >= targetNum)
				{
					totalAchieveCount++;
				}
			}
		}
		
		if (totalAchieveCount > 0)
		{
			AllReceiveObj.GetComponent<Collider>().enabled= true;
		}
		else
		{
			AllReceiveObj.GetComponent<Collider>().enabled = false;
		}
		
		return totalAchieveCount;
	}


	public override void Init()
	{
		Instance = this;

		InitItem();
		MonoSingletonBase<AchievementCheckManage>.Instance.Init();
	}

	// 显示
	public override void Show()
	{

		transform.localPosition = hidePos;
		gameObject.SetActive(true);

		// Kills a slide still running, so a pending HideCall can't deactivate the box that was
		// just shown.
		DOTween.Kill(transform);
		if (QualitySetting.IsHighQuality)
		{
			playTime = 0.5f;
			transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutElastic);
		}
		else
		{
			playTime = 0.3f;
			transform.DOLocalMove(Vector3.zero, playTime).SetEase(Ease.OutBack);
		}
	}

	// 隐藏
	public override void Hide()
	{
		UIController.Instance.Hide(UIBoxType.MeiriAchievementBox);

		playTime = 0.3f;
		transform.DOLocalMove(-hidePos, playTime).SetEase(Ease.OutBack).OnComplete(HideCall);
	}

	private void HideCall()
	{
		gameObject.gameObject.SetActive(false);
	}

	public override void Back()
	{
		Hide();
		// The callback runs at most once per assignment because it is cleared right after it runs.
		if (null != afterCloseCallBack)
		{
			afterCloseCallBack();
			afterCloseCallBack = null;
		}
	}


	public void CloseOnClick()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick);
		Hide();
		if (null != afterCloseCallBack)
		{
			afterCloseCallBack();
			afterCloseCallBack = null;
		}
	}

	public void AllReceiveBtn()
	{
		for (int i = 0; i < ItemTranList.Count; i++)
		{
			// Each GetBtn ignores rows whose button is disabled and then recounts, so only
			// claimable rows pay out.
			ItemTranList[i].GetComponent<AchievementItem>().GetBtn();
		}
	}
}
