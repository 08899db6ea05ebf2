/*
 * Obstacle that is ignored while the player rolls; otherwise the base obstacle hit handling runs.
 */
using UnityEngine;

public class CrossStone : ObstacleBase
{
    public override void GetItem()
    {
        // 在"roll"状态下
        // 碰到障碍物不会停止移动
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Roll)
        {
            return;
        }

        base.GetItem();
    }
	
}
