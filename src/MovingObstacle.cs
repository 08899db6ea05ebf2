/*
 * An obstacle that, once its animation starts, slides along runDirect at speed units per second
 * until it is deactivated. It stands still while the game is paused, before the run starts and
 * after death.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class MovingObstacle : ObstacleBase
{
    public float speed = 25;
    public Vector3 runDirect = Vector3.back;

    public override void PlayItemAnimation()
    {
        StartCoroutine(MovingItem());
    }

    IEnumerator MovingItem()
    {
        while (gameObject.activeInHierarchy)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause ||
                    !MonoSingletonBase<GameData>.Instance.isStartRun ||
                    MonoSingletonBase<GameData>.Instance.IsDead)
            {
                yield return 0;
            }

            // Example: speed 25 at deltaTime 0.02 moves it 0.5 units in local space.
            transform.Translate(runDirect * speed * Time.deltaTime);
            yield return 0;
        }
    }
}
