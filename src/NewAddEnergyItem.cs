/*
 * An energy prop: on pickup it plays the energy particle and power sound and adds one to both
 * LeafCount and CurEnergyNum. It may then spawn a red charge particle before hiding itself.
 */
using UnityEngine;

public class NewAddEnergyItem : PropsBase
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
        PlayerController.Instance.PlayGetNLDouParticle();
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetPower);
        num = 0;
        {
            // Each pickup adds exactly one to both counts.
            MonoSingletonBase<GameData>.Instance.LeafCount += 1;
            MonoSingletonBase<GameData>.Instance.CurEnergyNum +=1;
            // The red charge particle spawns only at high quality and only when the player is not
            // enlarged.
            if(QualitySetting.IsHighQuality && MonoSingletonBase<GameData>.Instance.CurPlayerState != PlayerState.Enlarge)
            {
                TipPoolManager.Instance.SpawnChongNeng(TipPoolManager.CNParticleType.Red);
            }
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
