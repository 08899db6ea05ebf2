using UnityEngine;

/// <summary>
/// One day of the sign-in box: the day, that day's first reward, and a mark once it is taken.
/// </summary>
public class SignInItem : MonoBehaviour
{
	//第几天
	public EasyFontTextMesh DayText;
	//奖励图标
	public tk2dSprite IconSprite;
	//奖励数量
	public EasyFontTextMesh CountText;
	//已领取标记
	public GameObject GetedObj;

	/// <summary>
	/// Shows day's first reward; day 7 lists more in SignInRewardBox.
	/// </summary>
	public void Init(int day)
	{
		int[] rewardIds = SignInData.Instance.GetRewardIdArr(day);
		int[] rewardCounts = SignInData.Instance.GetRewardCountArr(day);
		DayText.text = "第" + day + "天";
		IconSprite.SetSprite(RewardData.Instance.GetIconName(rewardIds[0]));
		CountText.text = "x" + rewardCounts[0];
	}

	/// <summary>
	/// Marks the day as taken or not.
	/// </summary>
	public void GetedReward(bool geted)
	{
		GetedObj.SetActive(geted);
	}
}
