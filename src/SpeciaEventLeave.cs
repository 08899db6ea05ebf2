/*
 * Ends a special event when collected. It always restores the background music and clears
 * isInSpecialEvent. For any event other than AwardEvent, it also resets runSpeed to origRunSpeed
 * and stops the speed-up loop and its particle.
 */
using UnityEngine;

public class SpeciaEventLeave : PropsBase {
    public override void GetItem ()
    {
        AudioManger.Instance.PlayMusic(AudioManger.MusicName.GameBackground);
        if (MonoSingletonBase<GameData>.Instance.speicalEventType != ItemType.AwardEvent)
        {
            MonoSingletonBase<GameData>.Instance.runSpeed = MonoSingletonBase<GameData>.Instance.origRunSpeed;
            PlayerController.Instance.speedUpLooping = false;
            PlayerController.Instance.speedUpParticle.gameObject.SetActive(false);
            PlayerController.Instance.speedUpParticle.Stop();
        }
        MonoSingletonBase<GameData>.Instance.isInSpecialEvent = false;
    }
}
