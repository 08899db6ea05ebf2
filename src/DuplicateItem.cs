/*
 * Shows one row of the level list. DuplicateBoxManage calls Init with a 1-based level ID and star
 * count, and Init fills the icon, name, cost and stars from LevelData. It picks the row's state by
 * comparing the ID with PlayerData's current challenge level, and OnClick either opens the stamina
 * gift or selects the level.
 */
using UnityEngine;

public class DuplicateItem : MonoBehaviour {
	public Transform itemIcon;		//关卡图标
	public Transform itemStars;		//星星父物体
	public EasyFontTextMesh itemLevelId;			//关卡ID
	public EasyFontTextMesh itemLevelName;		//关卡名称
	public EasyFontTextMesh itemExpendPower;		//关卡消耗体力
	public GameObject[] itemChallenge;	//关卡对象

	private int ThisLevelId; 			//每个关卡ID
	private int stars;					//星星数量
	private int thisLevelStrength;		//关卡消耗体力

	public void Init(int levelid,int star)
	{
		ThisLevelId = levelid;
		stars = star;

		thisLevelStrength = LevelData.Instance.GetExpendPower (ThisLevelId);

		// Child i is lit when i < stars, so 2 stars light the first two children, and a count
		// above the child count lights them all.
		for (int i = 0; i < itemStars.childCount; i++) {
			if (i < stars) {
				itemStars.GetChild (i).gameObject.SetActive (true);
			} else {
				itemStars.GetChild (i).gameObject.SetActive (false);
			}
		}
		itemIcon.GetComponent<tk2dSprite> ().SetSprite (MissionData.Instance.GetMissionIcon(LevelData.Instance.GetMissionId(ThisLevelId)));//设置关卡ICON图片
		#region 文字设计
		itemLevelId.text = "第" + ThisLevelId.ToString () + "关";//设置关卡ID
		itemLevelName.text = LevelData.Instance.GetName (ThisLevelId);
		itemExpendPower.text = thisLevelStrength.ToString ();

		if (levelid < SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel ()) {
			ChangeChallenge (2);
		} else if (levelid == SingletonBase<PlayerData>.Instance.GetCurrentChallengeLevel ()) {
			ChangeChallenge (1);
		} else {
			ChangeChallenge (0);
		}
		#endregion
	}

	public void SetCurrentChange()
	{
		//当前关卡改界面
		ChangeChallenge (1);
	}

	//切换关卡状态
	/// <summary>
	/// 改变关卡图片
	/// 0.未挑战
	/// 1.当前挑战
	/// 2.已完成
	/// </summary>
	/// <param name="index">Index.</param>
	private void ChangeChallenge(int index){
		// Every state object is hidden and its parent's collider disabled first. Only states 1 and
		// 2 get their collider back, so rows not yet reached ignore clicks. index must be a valid
		// position in itemChallenge.
		for (int i = 0; i < itemChallenge.Length; i++) {
			itemChallenge [i].SetActive (false);

			itemChallenge [i].transform.parent.GetComponent<Collider> ().enabled = false;
		}
		if(index > 0)
			itemChallenge [index].transform.parent.GetComponent<Collider>().enabled = true;
		itemChallenge [index].SetActive (true);
	}

	public void OnClick(){
		//点击按钮音效
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick);

		int HaveStrength = SingletonBase<PlayerData>.Instance.GetStrength ();
		// Entry is blocked only when stamina is below the level's cost, so equal stamina is
		// enough. No stamina is deducted here.
		if (HaveStrength < thisLevelStrength) {		//体力不足，不能进入
			GiftBox.Instance.Show (PayItemType.PowerGift);
			return;		
		} else {
			SingletonBase<PlayerData>.Instance.SetSelectedLevel (ThisLevelId);
			UIController.Instance.Show (UIBoxType.LevelInfoBox);
		}
	}
}
