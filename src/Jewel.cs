/*
 * A collectible jewel: on pickup it plays the player's prop particle and the coin sound, adds one
 * to CollectJewel and hides itself. Its own particle runs only between PlayItemAnimation and
 * Reset.
 */
using UnityEngine;

public class Jewel : PropsBase
{
    public ParticleSystem particle;

    public override void Init()
    {
        base.Init();
        // Outside replay and WuJing mode the jewel is hidden as soon as it is set up.
        if(MonoSingletonBase<GameData>.Instance.IsReplay == false && 
            MonoSingletonBase<GameData>.Instance.IsWuJingMode == false)
        {
            HideObj();
        }
    }

    public override void GetItem()
    {
        PlayerController.Instance.PlayGetNewPropParticle();
        MonoSingletonBase<GameData>.Instance.CollectJewel += 1;
        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetCoin);
        HideObj();
    }

    public override void PlayItemAnimation()
    {
        particle.gameObject.SetActive(true);
        particle.Play();
    }

    public override void Reset()
    {
        particle.Stop(); 
        particle.gameObject.SetActive(false);
        base.Reset();
    }
}
