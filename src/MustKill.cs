/*
 * A prop that starts the player's must-kill skill over GameData.MustKillDistance when picked up,
 * unless that skill is already running.
 */
using UnityEngine;

public class MustKill : PropsBase
{
    public ParticleSystem particle;
    public Animation anim;

    public override void GetItem()
    {
        // It hides before the check, so a pickup during an active skill is used up without
        // restarting or extending it.
        HideObj();
        if (PlayerController.Instance.IsMustKillong)
        {
            return;
        }

        PlayerController.Instance.StartMustKillSkill(GameData.MustKillDistance);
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
