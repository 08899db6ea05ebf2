/*
 * An obstacle stone that falls when StoneTriggle reports the player. DropDown picks the motion
 * from stoneStyle, plays the fall sound and runs HOTween tweens; StaticStone does nothing.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Stone : ObstacleBase {
    public enum StoneStyle
    {
        FlyStone=0,
        StaticStone=1,
        FallLeft=2,
        FallRight=3
    }
    public StoneStyle stoneStyle;

    public ParticleSystem particle;
    public void DropDown()
    {
        Debug.Log("stoneStyle: "+stoneStyle.ToString());
        switch (stoneStyle) {
            case StoneStyle.FlyStone:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.FallDown);
               
                // Drops to y 0 over 1.3 s on an ease-in expo curve, so it speeds up toward the
                // end. The particle fires 1.2 s in, just before landing.
                HOTween.To(transform, 1.3f, new TweenParms().Prop("position", new Vector3(transform.position.x, 0, transform.position.z)).Ease(EaseType.EaseInExpo));

                StartCoroutine(PlayParticle());
                break;
            case StoneStyle.FallLeft:
                 AudioManger.Instance.PlaySound(AudioManger.SoundName.FallDown);
                // The falling styles drop to y 0.4 in 0.15 s and tween rotation to a z of 90 over
                // 0.3 s; FallRight uses -90 instead.
                HOTween.To(transform, 0.15f, new TweenParms().Prop("position", new Vector3(transform.position.x,0.4f, transform.position.z)).Ease(EaseType.EaseInExpo));
                HOTween.To(transform, 0.3f, new TweenParms().Prop("rotation",new Vector3(0,0,90)));
                break;
            case StoneStyle.FallRight:
                AudioManger.Instance.PlaySound(AudioManger.SoundName.FallDown);
                HOTween.To(transform, 0.15f, new TweenParms().Prop("position", new Vector3(transform.position.x, 0.4f, transform.position.z)).Ease(EaseType.EaseInExpo));
                HOTween.To(transform, 0.3f, new TweenParms().Prop("rotation", new Vector3(0, 0, -90)));
                break;
            default:
                break;

        }
    }


    /// <summary>
    /// Waits 1.2 seconds of scaled time before playing the particle.
    /// </summary>
    IEnumerator PlayParticle()
    {
        yield return new WaitForSeconds(1.2f);
        particle.Play();
    }
}
