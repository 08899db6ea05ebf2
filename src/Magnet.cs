/*
 * A magnet prop that starts the player's magnet check when picked up, then hides itself; anim and
 * particle are each optional and are skipped when unassigned.
 */
using UnityEngine;

public class Magnet : PropsBase
{
    public Animation anim;
    public ParticleSystem particle;

    public override void GetItem()
    {
        // The skill percent scales the duration: for example, 10 seconds times 1.2 gives 12.
        PlayerController.Instance.StartMagnetCheck(GameData.MagnetUseTime * MonoSingletonBase<GameData>.Instance.MagnetUseTimeAddPercent);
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
