/*
 * Special event pickup that plays battle music and a tip, then may lock touch and center the
 * player for a one-time level gift.
 */
using UnityEngine;

public class SpeciaEvents : PropsBase
{
    public override void GetItem()
    {
        AudioManger.Instance.PlayMusic(AudioManger.MusicName.BattleHigh);
        TipPoolManager.Instance.ShowSpecialEventsText(itemType);

        // With IsWuJingMode set, the gift check is skipped.
        if (MonoSingletonBase<GameData>.Instance.IsWuJingMode)
        {
            return;
        }

        int selectedLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel();
        //一次性礼包弹出
        if (LevelData.Instance.GetIsShowLevelGift(selectedLevel)
             && !SingletonBase<PlayerData>.Instance.GetLongGongZhiBaoGetedState(selectedLevel))//一次性礼包弹出
        {
            //获得橙色道具,人物底盘放到中央
            string modelType = SingletonBase<PayJsonData>.Instance.GetDaoJuModelType(PayJsonType.KuiZengGiftBag, selectedLevel);
            // A null model type means no orange item, so player control stays unchanged.
            if (modelType != null)//橙色道具存在
            {
                PlayerController.Instance.isCanTouch = false;
                PlayerController.Instance.SetPlayerPostion(PlayerController.RoadPosition.Middle);
            }
        }
    }
}
