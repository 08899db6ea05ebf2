/*
 * Speed-up pickup: collecting it plays a sound and starts the player's timed boost, and the item
 * shows and hides its particle effect.
 */
using UnityEngine;

public class SpeedUp : PropsBase
{
    public ParticleSystem speedUpParticle;
    public override void GetItem()
    {
        // Collecting it while enlarged does nothing, not even the sound.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
            return;

        AudioManger.Instance.PlaySound(AudioManger.SoundName.SpeedUp, GlobalConst.LoopStyle.Loop_1, 0);
        // The duration is the base time times a factor; for example, 5 s times 1.2 gives 6 s.
        PlayerController.Instance.StartSpeedUp(GameData.SpeedUpTime * MonoSingletonBase<GameData>.Instance.SpeedUpTimeAddPercent);
    }

    public override void PlayItemAnimation()
    {
        speedUpParticle.gameObject.SetActive(true);
        speedUpParticle.Play();
    }

    public override void Reset()
    {
        // The particle stops before its object is deactivated, and then the base reset runs.
        speedUpParticle.Stop();
        speedUpParticle.gameObject.SetActive(false);
        base.Reset();
    }
}
