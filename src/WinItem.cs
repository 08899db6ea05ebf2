/*
 * Win pickup: collecting it plays a cheer, makes the player win and reveals a particle effect.
 */
using UnityEngine;
public class WinItem : PropsBase
{
    public ParticleSystem delayShowParticle;
    public override void Init()
    {
        base.Init();
        // The handler removes itself, so each subscription made here ends after one stand-up
        // event.
        PlayerController.Instance.PlayerWinToStandUpEvent += PlayerWinToStandUp;
        // The particle starts hidden until GetItem shows and plays it.
        delayShowParticle.gameObject.SetActive(false);
    }

    public override void GetItem()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.WinCheer, GlobalConst.LoopStyle.Loop_1, 0);
        PlayerController.Instance.Win();
        delayShowParticle.gameObject.SetActive(true);
        delayShowParticle.Play();
    }

    private void PlayerWinToStandUp()
    {
        PlayerController.Instance.PlayerWinToStandUpEvent -= PlayerWinToStandUp;
    }
}
