/*
 * A multiple-coin prop: on pickup it plays the player's prop particle, starts the multiple-coin
 * effect for a scaled time and hides itself. Its optional animation and particle run only between
 * PlayItemAnimation and Reset.
 */
using UnityEngine;

public class MultipleCoin : PropsBase
{
    public Animation anim;
    public ParticleSystem particle;

    public override void GetItem()
    {
        PlayerController.Instance.PlayGetNewPropParticle();
        // As with the magnet, the skill's percent lengthens the duration.
        PlayerController.Instance.StartMultipleCoin(GameData.MultipleCoinUseTime * GameData.Instance.MultipleCoinUseTimeAddPercent);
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
    /// Any assigned effects are stopped, and the particle hidden, before base.Reset runs.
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
