/*
 * Collecting a spring normally starts the player's spring jump from the spring's position. If the
 * player is Enlarge, the spring flies off and is deactivated instead. Its particle starts in
 * PlayItemAnimation and stops in Reset.
 */
using UnityEngine;
using System.Collections;

public class Spring : PropsBase {

    public ParticleSystem particle;
    public override void GetItem ()
    {

        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
        {
            StartCoroutine(MovingItem());
            return;
        }
        PlayerController.Instance.StartSpringJump(GameData.SpringJumpSpeed,transform.position);
    }

    /// <summary>
    /// Translates in local space at 80 units per second for 2 seconds of unpaused time, about 160
    /// units in all, then hides the object.
    /// </summary>
    IEnumerator MovingItem()
    { 
        float flytime = 2;
        while (flytime > 0)
        {
            // While paused it waits, as every other loop does.
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            flytime -= Time.deltaTime;
            transform.Translate(new Vector3(0, 0.259f, 0.966f)*80*Time.deltaTime);
            yield return 0;
        }

        gameObject.SetActive(false);
    }

    public override void PlayItemAnimation()
    {
        particle.gameObject.SetActive(true);
        particle.Play();
    }

    public override void Reset()
    {
        particle.Stop();
        particle.gameObject.SetActive(false);
        base.Reset();
    }
}
