/*
 * A score prop worth num points: on pickup it bumps the Li, Guo2 or ChaHuGuo counter by type and
 * adds num to ScoreCount. It then plays the score sound and particle, shows a tip and hides
 * itself.
 */
using UnityEngine;

public class NewAddScoreItem : PropsBase
{
    public int num;
    public Animation anim;
    public ParticleSystem particle;

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        // Only these three types have counters; any other type still scores num.
        if (itemType == ItemType.Li)
        {
            MonoSingletonBase<GameData>.Instance.LiCount += 1;
        }
        else if (itemType == ItemType.Guo2)
        {
            MonoSingletonBase<GameData>.Instance.Guo2Count += 1;
        }
        else if (itemType == ItemType.ChaHuGuo)
        {
            MonoSingletonBase<GameData>.Instance.ChaHuGuoCount += 1;
        }

        // Example: num 200 adds 200 to ScoreCount, and the tip shows 200.
        MonoSingletonBase<GameData>.Instance.ScoreCount += num;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetJifen);
        PlayerController.Instance.PlayGetScoreParticle();
        TipPoolManager.Instance.StringShow(TipType.Score, num);
        HideObj();
    }

    public override void PlayItemAnimation()
    {
        if (anim != null)
        {
            anim.Play();
        }

        if (particle != null)
        {
            particle.gameObject.SetActive(true);
            particle.Play();
        }
    }

    /// <summary>
    /// anim and particle are optional, and each is stopped only when assigned.
    /// </summary>
    public override void Reset()
    {
        if (anim != null)
        {
            anim.Stop();
        }

        if (particle != null)
        {
            particle.Stop();
            particle.gameObject.SetActive(false);
        }

        base.Reset();
    }
}
