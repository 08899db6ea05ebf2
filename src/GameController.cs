/*
 * Initializes the game's singleton managers on start, sets fog range by quality, then marks the
 * game ready; on return from background mid-run it pauses and offers resume.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameController()
    {
    }

    void Start()
    {
     
        UIManager.Instance.Init();
        MissionCheckManager.Instance.Init();
        GameData.Instance.Init();
        CreateRoadManage.Instance.Init();
        CreateItemGroupManage.Instance.Init();
        PlayerController.Instance.Init();

        // Low quality pulls fog in to 20–80 units instead of 30–100.
        if (!QualitySetting.IsHighQuality)
        {
            RenderSettings.fogStartDistance = 20;
            RenderSettings.fogEndDistance = 80;
        }
        else
        {
            RenderSettings.fogStartDistance = 30;
            RenderSettings.fogEndDistance = 100;
        }
        GlobalConst.IsReady = true;
    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {

        }
        else
        {
            // Only a live run that is not already paused, won or lost gets paused on resume.
            if (GameData.Instance.isStartRun && !GameData.Instance.IsPause && !GameData.Instance.isWin && !GameData.Instance.IsDead)
            {
                GameData.Instance.IsPause = true;
                UIManager.Instance.Show(UIBoxType.ResumeBox);
            }
        }
    }
}
