/*
 * A score prop whose value comes from its item type: pickup plays the score particle and sound,
 * and ZiJinHuLu adds 500 while RenShenGuo adds 1000 to ScoreCount. Each of those also shows a
 * matching tip and bumps its collection count before the prop hides.
 */
using UnityEngine;

public class NewAddEnlagerItem : PropsBase
{
    public Animation anim;
    public ParticleSystem particle;

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {        
        PlayerController.Instance.PlayGetScoreParticle();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetJifen);
        // Any other item type still plays the particle and sound and hides, but adds no score or
        // count.
        if (itemType == ItemType.ZiJinHuLu)
        {
            MonoSingletonBase<GameData>.Instance.ScoreCount += 500;
            TipPoolManager.Instance.StringShow(TipType.Score, 500);
            MonoSingletonBase<GameData>.Instance.CollectionZiJinHuLuCount+=1;
        }
        else if (itemType == ItemType.RenShenGuo)
        {
            MonoSingletonBase<GameData>.Instance.ScoreCount += 1000;
            TipPoolManager.Instance.StringShow(TipType.Score, 1000);
            MonoSingletonBase<GameData>.Instance.CollectionRenShenGuoCount += 1;
        }        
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
    /// Any assigned anim and particle are stopped, and the particle hidden, before base.Reset.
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
