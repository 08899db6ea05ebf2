/*
 * An obstacle that ignores a rolling player whenever its own y position is 1 or more.
 */
using UnityEngine;

public class JudgeTypeByPos : ObstacleBase
{
    public override void GetItem()
    {
        if(MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Roll)
        {
            // Example: at y 1.5 a rolling player takes no hit, while at y 0.5 the hit goes to
            // base.GetItem.
            if(transform.position.y >= 1)
            {
                return;
            }
        }

        base.GetItem();
    }
}
