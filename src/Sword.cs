/*
 * Obstacle that drops to y 0 over 0.6 seconds with a sound when triggered; Reset lifts it back to
 * height 30.
 */
using UnityEngine;
using DG.Tweening;

public class Sword : ObstacleBase
{
    public void MoveSword()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Sword, 101, 0);
		transform.DOMoveY(0,0.6f).SetEase(Ease.OutExpo);
    }

    public override void Reset()
    {
        transform.position = new Vector3(transform.position.x,30, transform.position.z);
    }
	 
}
