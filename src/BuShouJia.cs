/*
 * An obstacle whose item animation starts the Idle clip of its assigned Animation at once; anim
 * must be set before PlayItemAnimation runs.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class BuShouJia : ObstacleBase
{
    /// <summary>
    /// Needs a clip named Idle, the only clip this class starts.
    /// </summary>
    public Animation anim;

    public override void PlayItemAnimation()
    {
        anim.Play("Idle");
    }

    IEnumerator DelayAnimation()
    {
        float time = 100 / MonoSingletonBase<GameData>.Instance.runSpeed - 1;        
        while (time > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            time -= Time.deltaTime;
            yield return 0;
        }

        anim.Play("Idle");
    }
}
