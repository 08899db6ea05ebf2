/*
 * Maps keys A to F to test actions on the UI and the achievement managers while the game runs.
 */
using UnityEngine;

public class TestUI : MonoBehaviour {

	public TestUI()
	{
	}

	/// <summary>
	/// Every check is a separate if, so several keys pressed in one frame all fire.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			UIController.Instance.Show(UIBoxType.SkillBox);
		}
        if (Input.GetKeyDown(KeyCode.B))
        {
            MonoSingletonBase<NewAchievementCheckManager>.Instance.CreateAchievement();
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            MonoSingletonBase<NewAchievementCheckManager>.Instance.Init();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            UIController.Instance.Show(UIBoxType.AchievementBox);
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            // Reports 100 toward single-run coin collection, then redraws the achievement box so
            // the progress shows.
            MonoSingletonBase<NewAchievementCheckManager>.Instance.Check(NewAchievementType.Single_CollectionCoin, 100);
            AchievementBox.Instance.Refresh();
        }

        if (Input.GetKeyDown(KeyCode.F))
        {
            // Adds one daily prop use and refreshes the daily achievement box.
            MonoSingletonBase<AchievementCheckManage>.Instance.Check(AchievementType.Meiri_TotalUsePropCount, 1);
            MeiriAchievementBox.Instance.Refresh();
        }
        

        
    }


}
