/*
 * Drives the level-objective HUD. It reads the level's target string and three thresholds, shows
 * them on three stars, and on each UpdateState maps the current count to a progress value from 0
 * to 1. That value places the player icon and widens the bar. In count-up missions, stars are
 * earned as the count passes thresholds. In time-limit missions, play starts with three stars,
 * which are lost as the count falls below thresholds. Init must run before UpdateState.
 * DelayCheckWin ends the level.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using PathologicalGames;
public class MissionState : MonoBehaviour {
	public static MissionState Instance;
	public tk2dSprite MissonIcon;
	public tk2dSprite AotemanIcon;
	public tk2dSlicedSprite Progress;
	public Transform TargetTran;
	public Transform Star1Tran;
	public Transform Star2Tran;
	public Transform Star3Tran;
	public EasyFontTextMesh FinishMission;
	public EasyFontTextMesh CurMissionCount;

	/// <summary>
	/// As progress goes from 0 to 1, the icon's y goes from -370 to -60 and the bar's width goes
	/// from 10 to 300.
	/// </summary>
	private Vector3 AotemanOriPos=new Vector3(0,-370,0);
	private Vector3 AotemanMaxPos=new Vector3(0,-60,0);
	private float ProgressOriLength=10;
	private float ProgressMaxLength=300;
	
	/// <summary>
	/// The code reads indices 0 to 2 directly, one per star.
	/// </summary>
	int[] MissionStepCount;
	/// <summary>
	/// The count of stars currently held, from 0 to 3.
	/// </summary>
	int missionAlreadyGet;
	public int MissionAlreadyGet{
		get{return missionAlreadyGet;}
	}
	bool isTimeLimitMission=false;
	private SpawnPool itemPool;

	string[] targetArr;

	[HideInInspector]
	public Transform tempTran;

	public bool IsHalfMission;
	
	public void Init()
	{

		// In "WuJin" mode the panel is hidden and the method returns before Instance or any state
		// is set.
		if(SingletonBase<PlayerData>.Instance.GetGameMode().CompareTo("WuJin")==0)
		{
			this.gameObject.SetActive(false);
			return;
		}

		string curModelIcon=ModelData.Instance.GetPlayerIcon(SingletonBase<PlayerData>.Instance.GetSelectedModel());

		string strMission=LevelData.Instance.GetLevelTargetStr(SingletonBase<PlayerData>.Instance.GetSelectedLevel());
		// Index 0 is the mission icon's sprite name and index 2 is the mission text.
		targetArr=strMission.Split(':');

		Instance=this;
		this.gameObject.SetActive(true);
		if(itemPool==null)
		{
			itemPool = PoolManager.Pools["ItemPool"];
		}
		if(LevelData.Instance.GetMissionId(SingletonBase<PlayerData>.Instance.GetSelectedLevel())==(int)MissionCheckManager.CheckType.LimitTime)
		{
			isTimeLimitMission=true;
			missionAlreadyGet=3;
			
		}
		else{
			isTimeLimitMission=false;
			missionAlreadyGet=0;
		}

		MissionBox.Instance.SetMissionText(targetArr[2]);
		MissonIcon.SetSprite(targetArr[0]);
		AotemanIcon.SetSprite(curModelIcon);

		MissionStepCount=LevelData.Instance.GetLevelTargetCountArr(SingletonBase<PlayerData>.Instance.GetSelectedLevel());
		for(int i=0;i<MissionStepCount.Length;i++)
		{
			if(isTimeLimitMission)
			{
				// Time-limit stars show the bare threshold with the icon visible. Count-up stars
				// show "X" plus the threshold, with the icon hidden until earned.
				TargetTran.FindChild("Star"+(i+1)).FindChild("Count").GetComponent<tk2dTextMesh>().text=MissionStepCount[i].ToString();
				TargetTran.FindChild("Star"+(i+1)).FindChild("Icon").gameObject.SetActive(true);
			}
			else{
				TargetTran.FindChild("Star"+(i+1)).FindChild("Count").GetComponent<tk2dTextMesh>().text="X"+MissionStepCount[i];
				TargetTran.FindChild("Star"+(i+1)).FindChild("Icon").gameObject.SetActive(false);
			}
			
		}

		UpdateState(0);
		FinishMission.gameObject.SetActive(false);
		
	}

	public void UpdateState(float num)
	{
		// In half missions, time-limit counts are halved and count-up counts are doubled before
		// any checks.
		if(IsHalfMission)
		{
			if(isTimeLimitMission)
			{
				num/=2;
			}
			else{
				num*=2;
			}
		}
		
		// Floors through a string round trip, so 7.8 becomes 7.
		int IntNum=int.Parse(Mathf.Floor(num).ToString());
		FinishMissionEvent(IntNum);
		float progress;
		if(isTimeLimitMission)
		{
			if(missionAlreadyGet>0&&missionAlreadyGet<3)
			{
				// With thresholds [30,20,10] and a count of 15, the star count becomes 2, so the
				// step is (20-15)*0.33/(20-10)=0.165 and progress is 0.33+0.165=0.495.
				float stepProgress=(MissionStepCount[missionAlreadyGet-1]-num)*0.33f/(MissionStepCount[missionAlreadyGet-1]-MissionStepCount[missionAlreadyGet]);
				progress=(missionAlreadyGet-1)*0.33f+stepProgress;
			}
			else if(missionAlreadyGet==3)
			{
				progress=0.66f+(MissionStepCount[2]-num)*0.33f/MissionStepCount[2];
			}
			else{
				progress=0;
			}
			// A count at or above the first threshold leaves three stars and a negative value,
			// which is clamped to 0.
			if(progress<0)
			{
				progress=0;
			}
		}
		else{
			if(missionAlreadyGet>0&&missionAlreadyGet<3)
			{
				// With thresholds [10,20,30] and a count of 15, one star is held, so the step is
				// (15-10)*0.33/10=0.165 and progress is 0.495. A count of 5 with no stars gives
				// 5*0.33/10=0.165.
				float stepProgress=(num-MissionStepCount[missionAlreadyGet-1])*0.33f/(MissionStepCount[missionAlreadyGet]-MissionStepCount[missionAlreadyGet-1]);
				progress=missionAlreadyGet*0.33f+stepProgress;
			}
			else
			{
				progress=num*0.33f/MissionStepCount[0];
			}
			if(progress>1||missionAlreadyGet>=3)
			{
				progress=1;
			}

		}
		if(isTimeLimitMission)
		{
			CurMissionCount.text=IntNum.ToString();
		}
		else
		{
			// Shows the count capped at the final threshold, such as "30/30".
			CurMissionCount.text=Mathf.Min(IntNum,MissionStepCount[2])+"/"+MissionStepCount[2].ToString();
			if(QualitySetting.IsHighQuality&&IntNum>0)
			{
				// At high quality, every update with a positive count spawns a flying mission
				// icon.
				Transform missionIcon=itemPool.Spawn("UIMissionIcon");
				missionIcon.GetComponent<UIMissinAnim>().Anim(new Vector3(-184,190,0),targetArr[0]);
			}
		}
		// Progress 0.5 gives an icon y of -370+310*0.5=-215 and a bar width of 10+290*0.5=155.
		Vector3 aotemanPos=AotemanOriPos+new Vector3(0,(AotemanMaxPos.y-AotemanOriPos.y)*progress,0);
		Vector2 ProgressVec2=new Vector2(ProgressOriLength+(ProgressMaxLength-ProgressOriLength)*progress,Progress.dimensions.y);
		HOTween.To(AotemanIcon.transform,0.3f,new TweenParms().Prop("localPosition",aotemanPos));
		HOTween.To(Progress,0.3f,new TweenParms().Prop("dimensions",ProgressVec2));


	}

	void FinishMissionEvent(float num)
	{

		if(isTimeLimitMission)
		{
			// Scans from the lowest threshold upward. The first threshold the count is below sets
			// the star count, and a change starts the "failed" banner. A count below no threshold
			// changes nothing.
			for(int i=3;i>0;i--)
			{
				if(num<MissionStepCount[i-1])
				{
					if(missionAlreadyGet!=i)
					{
						TargetTran.FindChild("Star"+(i+1)).FindChild("Icon").gameObject.SetActive(false);
						// Starting the coroutine by name lets the star number pass as its
						// argument.
						StartCoroutine("FinishEffect",(i+1).ToString());
					}
					
					missionAlreadyGet=i;
					break;
					
				}
			}
			return;
		}

		for(int i=3;i>0;i--)
		{

			// Takes the highest threshold reached that beats the current star count. One call can
			// jump several stars, but only that top star gets its icon and banner.
			if(num>=MissionStepCount[i-1]&&i>missionAlreadyGet)
			{
				missionAlreadyGet=i;

				tempTran=TargetTran.FindChild("Star"+i).FindChild("Icon");
				// Scale is reset first so the From tween always grows the icon from 3.2 back to 1.
				tempTran.localScale=Vector3.one;

				TargetTran.FindChild("Star"+i).FindChild("Icon").gameObject.SetActive(true);

				HOTween.From(tempTran,0.5f,new TweenParms().Prop("localScale",new Vector3(3.2f,3.2f,3.2f)).Ease(EaseType.EaseInOutBack));
				
				StartCoroutine("FinishEffect",i.ToString());
				break;
			}
		}
	}
	
	/// <summary>
	/// Builds the failed or complete banner for the star Id and, in count-up mode, plays a voice
	/// line for stars 1 to 3. It then pops the banner from scale 0 to 1, holds it for 1.3s and
	/// shrinks it.
	/// </summary>
	IEnumerator FinishEffect(string Id)
	{
		if(isTimeLimitMission)
		{
			FinishMission.text="目标 "+Id+" 失败";
		}
		else{
			FinishMission.text="目标 "+Id+" 完成";
			if(int.Parse(Id)==1)
			{
				AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayOne,101,0f);
			}
			else if(int.Parse(Id)==2)
			{
				AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayTwo,101,0f);
			}
			else if(int.Parse(Id)==3)
			{
				AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayThree,101,0f);
			}
			
		}

		FinishMission.gameObject.SetActive(true);

		FinishMission.transform.localScale=Vector3.zero;
		HOTween.To(FinishMission.transform,0.3f,new TweenParms().Prop("localScale",new Vector3(1f,1f,1f)));

		
		yield return new WaitForSeconds(1.3f);
		HOTween.To(FinishMission.transform,0.3f,new TweenParms().Prop("localScale",Vector3.zero));
		// Deactivates once the shrink has played.
		yield return new WaitForSeconds(0.3f);
		FinishMission.gameObject.SetActive(false);
	}

	/// <summary>
	/// Delaies the check win.
	/// </summary>
	/// <returns>The check win.</returns>
	public IEnumerator DelayCheckWin()
	{
		// After 0.6 seconds, this polls once per frame while the game is paused.
		yield return new WaitForSeconds(0.6f);

		while(GameData.Instance.IsPause)
		{
			yield return 0;
		}

		if(IsChangeWin())
		{
			// While the player is enlarged, flying, about to fly or spring-jumping, the win waits
			// for a state event reporting Off.
			GameData.Instance.PlayerStateChangeEvent+=ChangePlayerState;
		}
		else{
			Win();
		}
	}

	/// <summary>
	/// Determines whether this instance is change win.
	/// </summary>
	/// <returns><c>true</c> if this instance is change win; otherwise, <c>false</c>.</returns>
	bool IsChangeWin()
	{
		if(GameData.Instance.CurPlayerState==PlayerState.Enlarge||GameData.Instance.CurPlayerState==PlayerState.Fly
			||GameData.Instance.CurPlayerState==PlayerState.PreFly||GameData.Instance.CurPlayerState==PlayerState.SpringJump){
			return true;
		}
		return false;
	}
		
	/// <summary>
	/// Changes the state of the player.
	/// </summary>
	/// <param name="state">State.</param>
	void ChangePlayerState(PlayerState state)
	{
		// Only a change to Off wins; any other state change (PreFly to Fly) keeps waiting.
		switch(state){
		case PlayerState.Off:
			Win();
			break;
		default:
			return;
		}
		
		GameData.Instance.PlayerStateChangeEvent-=ChangePlayerState;
	}

	/// <summary>
	/// Tells the game, spawner and both camera controllers about the win, then hides the protect
	/// shield if it is up.
	/// </summary>
	public void Win()
	{
	
		GameData.Instance.Win();
		CreateItemGroupManage.Instance.Win();
		CameraFollow.Instance.Win();
		CameraController.Instance.Win();


		if(PlayerController.Instance.CheckProtectShield())
		{
			PlayerController.Instance.HideProtectShield();
		}
	}
}
