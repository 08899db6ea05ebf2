/*
 * A coin prop worth num coins: on pickup it plays the prop particle and bumps the QianDai or
 * GoldHeap counter by type. It then hides, adds num times the coin multiple to CollectCoin and
 * shows a gold tip.
 */
using UnityEngine;

public class NewAddCoinItem : PropsBase
{
    public float num;
    public Animation anim;
    public ParticleSystem particle;

    public override void Init()
    {
        base.Init();
    }

    public override void GetItem()
    {
        PlayerController.Instance.PlayGetNewPropParticle();
        // Other item types change no counter but still pay coins.
        if (itemType == ItemType.QianDai)
        {
            MonoSingletonBase<GameData>.Instance.CollectionQianDaiCount++;
        }
        else if (itemType == ItemType.GoldHeap)
        {
            MonoSingletonBase<GameData>.Instance.CollectionGoldHeapCount++;
        }
        HideObj();

        // Example: num 50 with CoinMultiple 2 adds 100 to CollectCoin, while the tip below shows
        // 50, the unmultiplied value cast to int.
        MonoSingletonBase<GameData>.Instance.CollectCoin +=  MonoSingletonBase<GameData>.Instance.CoinMultiple * num;
        TipPoolManager.Instance.StringShow(TipType.Golden, (int)num);        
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
