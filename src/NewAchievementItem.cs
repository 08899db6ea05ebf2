/*
 * One row of the achievement list, bound to a player slot Index and the achievement tier Id stored
 * for it. Init and Refresh read progress from PlayerData, show it as count/target and a progress
 * bar, set the award button from whether the reward is claimed and the target reached, and write
 * the claimable flag back with SetNewAchievementState. GetBtn pays the tier's awards and either
 * moves the slot to tier Id+1 or, at level 3, marks it claimed; InitStar lights one star per
 * level.
 */
using DG.Tweening;
using UnityEngine;
using Holoville.HOTween;
using PathologicalGames;
public class NewAchievementItem : MonoBehaviour
{
	public EasyFontTextMesh Name;
	public EasyFontTextMesh Coin;
	public EasyFontTextMesh Jewel;
	public Transform ProgressBarTran;
	public tk2dSprite IconName;
	public EasyFontTextMesh Des;
	public EasyFontTextMesh countText;
	public GameObject AwardBtn;
	public GameObject[] StarsObj;	
	public ParticleSystem particleA;
	public ParticleSystem particleB;
	
	private int curCount;
	private int totalCount;
	private int curAchievementId;
	private int[] curAwardType;
	private int[] curAwardNum;
	private int Id;
	private int Index;
	private bool isCumulative;
	private int level;
	/// <summary>
	/// Id selects the entry in NewAchievementData; index is the player slot used for progress,
	/// claimed and state lookups.
	/// </summary>
	public void Init(int id,int index)
	{
		Id=id;
		Index=index;
		isCumulative = NewAchievementData.Instance.IsCumulative(id);
		
		Name.text = NewAchievementData.Instance.GetTitleName(id);
		string iconName=NewAchievementData.Instance.GetIconName(id);
		if(iconName.Contains("mission"))
		{
			IconName.scale=Vector3.one*0.8f;	
		}
		IconName.SetSprite(iconName);
		curAwardType = NewAchievementData.Instance.GetAwardType(id);
		curAwardNum = NewAchievementData.Instance.GetAwardNum(id);
		Des.text = NewAchievementData.Instance.GetDescription(id);
		// Only coin and jewel awards get a label; GetBtn still pays every type in these arrays.
		for(int i=0;i<curAwardType.Length;i++)
		{
			if(curAwardType[i]==(int)PlayerData.ItemType.Coin)
			{
				Coin.text=curAwardNum[i].ToString();
			}
			else if(curAwardType[i]==(int)PlayerData.ItemType.Jewel)
			{
				Jewel.text=curAwardNum[i].ToString();
			}
			
		}
		curCount = (int)SingletonBase<PlayerData>.Instance.GetNewAchievementCurrentNum(index);
		totalCount = NewAchievementData.Instance.GetTargetNum(id);
		countText.text = curCount + "/" + totalCount;
		// Fraction of the target, e.g. 3 of 5 gives 0.6.
		ProgressBarTran.GetComponent<ProgressBar>().SetProgress((float)curCount / totalCount);
		// Unclaimed and short of target: button off, tinted black, state 0; target reached: button
		// on, state 1; already claimed: button off with the claimed label, state 0.
		if(SingletonBase<PlayerData>.Instance.GetNewAchievementAreadyIsGet(Index)==0)
		{
			if (curCount < totalCount)
			{
				AwardBtn.GetComponent<Collider>().enabled = false;
				AwardBtn.GetComponent<tk2dSprite>().color = new Color(0f, 0f, 0f); //变灰
				SingletonBase<PlayerData>.Instance.SetNewAchievementState(Index, 0);
			}
			else
			{
				AwardBtn.GetComponent<Collider>().enabled = true;
				AwardBtn.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f); //恢复
				SingletonBase<PlayerData>.Instance.SetNewAchievementState(Index, 1);
			}
		}
		else
		{
			SingletonBase<PlayerData>.Instance.SetNewAchievementState(Index, 0);
			AwardBtn.GetComponent<Collider>().enabled = false;
			AwardBtn.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f); //恢复
			AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text="已领取";
		}
		
		InitStar();
	}
	
	void InitStar()
	{
		bool isChuan=false;
		level = NewAchievementData.Instance.GetLevel(Id);
		// Stars below the current level are always lit; the current level's star lights only when
		// Id is among the claimed ids, so level 3 lights stars 1 and 2, and star 3 only after the
		// final claim. Stars are never switched off here.
		for(int i=1;i<=level;i++)
		{
			if(i<level)
			{
				StarsObj[i-1].SetActive(true);
			}
			else
			{
				for(int k=0;k<(SingletonBase<PlayerData>.Instance.GetNewAchievementAreadyIsGet()).Length;k++)
				{
					if(Id==(SingletonBase<PlayerData>.Instance.GetNewAchievementAreadyIsGet()[k]))
					{
						isChuan=true;
					}
				}		
				if(isChuan)
				{
					StarsObj[i-1].SetActive(true);
				}
			}
		}
		
	}
	
	/// <summary>
	/// Repeats Init's progress and button logic without touching texts or icon, then calls
	/// AchievementBox.RefreshInfo.
	/// </summary>
	public void Refresh()
	{
		curCount = (int)SingletonBase<PlayerData>.Instance.GetNewAchievementCurrentNum(Index);
		totalCount = NewAchievementData.Instance.GetTargetNum(Id);
		countText.text = curCount + "/" + totalCount;
		ProgressBarTran.GetComponent<ProgressBar>().SetProgress((float)curCount / totalCount);
		if(SingletonBase<PlayerData>.Instance.GetNewAchievementAreadyIsGet(Index)==0)	
		{
			if (curCount < totalCount)
			{
				AwardBtn.GetComponent<Collider>().enabled = false;
				AwardBtn.GetComponent<tk2dSprite>().color = new Color(0f, 0f, 0f); //变灰	
				SingletonBase<PlayerData>.Instance.SetNewAchievementState(Index, 0);
			}
			else
			{
				AwardBtn.GetComponent<Collider>().enabled = true;
				AwardBtn.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f); //恢复
				SingletonBase<PlayerData>.Instance.SetNewAchievementState(Index, 1);
			}
		}
		else
		{
			AwardBtn.GetComponent<Collider>().enabled = false;
			AwardBtn.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f); //恢复
			SingletonBase<PlayerData>.Instance.SetNewAchievementState(Index,0);
			AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text="已领取";
		}
		AchievementBox.Instance.RefreshInfo();
	}
	
	public void GetBtn()
	{
		DuplicateBoxManage.Instance.NewAchievementCornerScr.Times--;
		// Below level 3 the slot advances to tier Id+1; cumulative tiers carry progress over
		// (model count, full-skill count or the current count), others restart at 0.
		if(level<3)
		{
			if(isCumulative)
			{
				if(NewAchievementData.Instance.GetCheckType(Id)==(int)NewAchievementType.Toal_PlayerCount)
				{
					SingletonBase<PlayerData>.Instance.SetNewAchievementCurrentNum(Index, SingletonBase<PlayerData>.Instance.GetModelState().Length);			
				}
				else if(NewAchievementData.Instance.GetCheckType(Id)==(int)NewAchievementType.Have_FullSkill)
				{					
					Debug.Log(SingletonBase<PlayerData>.Instance.GetSkillManJiCount());
					SingletonBase<PlayerData>.Instance.SetNewAchievementCurrentNum(Index, SingletonBase<PlayerData>.Instance.GetSkillManJiCount());	
				}
				else
				{
					SingletonBase<PlayerData>.Instance.SetNewAchievementCurrentNum(Index, curCount);			
				}
			}
			else
			{
				SingletonBase<PlayerData>.Instance.SetNewAchievementCurrentNum(Index,0);	
			}
			SingletonBase<PlayerData>.Instance.SetNewAchievementIds(Index, Id+1);
			Id=Id+1;
			// InitStar is delayed 0.5 s, so level still holds the claimed tier when the particle
			// is placed below.
			Invoke("InitStar",0.5f);
			Refresh();
		}
		else
		{
			AwardBtn.GetComponent<Collider>().enabled = false;
			AwardBtn.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f); //恢复
			AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text="已领取";
			// At the top level the slot records Id as claimed, so later Init and Refresh show the
			// claimed state.
			SingletonBase<PlayerData>.Instance.SetNewAchievementAreadyIsGet(Index,Id);
			Invoke("InitStar",0.5f);
			Refresh();
		}		
		// curAwardType and curAwardNum still hold the claimed tier's awards; Init below replaces
		// them only afterwards.
		for (int i = 0; i < curAwardType.Length; i++)
		{
			SingletonBase<PlayerData>.Instance.AddItemNum((PlayerData.ItemType)curAwardType[i], curAwardNum[i]);
		}
		// Particles play at the star of the tier just claimed.
		particleA.transform.position=StarsObj[level-1].transform.position;
		particleA.Play();
		particleB.Play();
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101, 0);
		// Below the last tier the row now shows (and will pay) the next tier's reward and texts.
		if(level<3)
		{
			Init(Id, Index);
		}
	}
}
