/*
 * Coin pickup that adds CoinMultiple to the collected count, plays the coin particle and sound,
 * hides itself, and on high quality shows a flying UI coin effect.
 */
using UnityEngine;
using PathologicalGames;

public class Coin : PropsBase
{
    private SpawnPool itemPool;
    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        PlayerController.Instance.PlayGetCoinParticle();

        // Each coin is worth CoinMultiple, so under a multiplier of 2 one pickup adds 2.
        GameData.Instance.CollectCoin += GameData.Instance.CoinMultiple * 1;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.GetCoin, 101, 0);
        HideObj();

        if (QualitySetting.IsHighQuality)
        {
            CollectEffectManager.Instance.Place("UICoin", new Vector3(47, 375, 0));
        }
    }

    public override void PlayItemAnimation()
    {
        GetComponent<Animation>().Play();
    }

    public override void Reset()
    {
        base.Reset();
        GetComponent<Animation>().Stop();
    }
}
