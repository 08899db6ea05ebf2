/*
 * Fills one daily-achievement row with its award, description and progress, and puts its claim
 * button in one of three states. GetBtn grants the award once and reports back to
 * MeiriAchievementBox.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour
{
	public EasyFontTextMesh GetedText;
	public EasyFontTextMesh AwardCount;
	public tk2dSprite AwardIcon;

	public EasyFontTextMesh achivementDescText;
	public EasyFontTextMesh countText;
	public GameObject progressBar;
	public GameObject colliderObj;
	public ParticleSystem particle;

	private int curCount;
	private int totalCount;
	private int curAchievementId;

	int[] curAwardType;
	int[] curAwardNum;

	public void Init(int achievementId, int index, bool isGet)
	{
		curAchievementId = achievementId;
		curAwardType = AchievementData.Instance.GetAwardType(achievementId);
		AwardIcon.SetSprite(GetIconName(curAwardType[0]));

		curAwardNum = AchievementData.Instance.GetAwardNum(achievementId);
		AwardCount.text = "X"+curAwardNum[0].ToString();
		
		achivementDescText.text = AchievementData.Instance.GetDescription(achievementId);

		// Progress is read by the row's position index, not its id, so index must match the order
		// of the daily ids.
		curCount = (int)PlayerData.Instance.GetMeiRiState(index);
		totalCount = AchievementData.Instance.GetTargetNum(achievementId);
		
		countText.text = curCount+"/"+totalCount;
				
		// Example: 3 of 5 done shows "3/5" and a bar at 0.6.
		progressBar.GetComponent<ProgressBar>().SetProgress((float)curCount/(float)totalCount);

		// Unfinished or already claimed rows get a disabled, black button; only finished,
		// unclaimed rows get an enabled, white one.
		if (curCount < totalCount)
		{
			GetedText.text = "领取";
			colliderObj.GetComponent<Collider>().enabled = false;
			colliderObj.GetComponent<tk2dSprite>().color = new Color(0.0f,0.0f,0.0f,1f);
		}
		else
		{
			if (isGet)
			{
				GetedText.text = "已领取";
				colliderObj.GetComponent<Collider>().enabled = false;
				colliderObj.GetComponent<tk2dSprite>().color = new Color(0.0f,0.0f,0.0f,1f);
			}
			else
			{
				GetedText.text = "领取";
				colliderObj.GetComponent<Collider>().enabled = true;
				colliderObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1f);
			}

		}

	}

	private string GetIconName(int type)
	{
		switch (type)
		{
		case (int)PlayerData.ItemType.Coin:
			return "coin_icon";
		case (int)PlayerData.ItemType.Jewel:
			return "jewel_icon";
		default:
			return string.Empty;
		}
	}

	public void GetBtn()
	{
		// A disabled collider marks a row that can't be claimed, which lets AllReceiveBtn call
		// this on every row while only claimable ones grant awards.
		if(!colliderObj.GetComponent<Collider>().enabled)
		{
			return;
		}
	
		// Grants every award pair, although the row displays only the first one.
		for (int i = 0; i < curAwardType.Length; i++)
		{
			PlayerData.Instance.AddItemNum((PlayerData.ItemType)curAwardType[i], curAwardNum[i]);
		}

		colliderObj.GetComponent<Collider>().enabled = false;
		colliderObj.GetComponent<tk2dSprite>().color = new Color(0.0f,0.0f,0.0f,1f);
		AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
		PlayerData.Instance.AddMeiRiAlreadyGet(curAchievementId);

		// Recounts the claimable rows so the all-receive button is disabled once none remain.
		MeiriAchievementBox.Instance.GetTotalAchieveCount();
		GetedText.text = "已领取";
		particle.Play();
	}
}
