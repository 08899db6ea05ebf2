/*
 * Collectible prop that, when picked up, starts the player's flight for GameData.AircraftTime and
 * plays the fly sound; its optional particle effect is shown by PlayItemAnimation and hidden on
 * Reset.
 */
using UnityEngine;

public class Aircraft : PropsBase
{
    public ParticleSystem partcile;
    public override void GetItem()
    {
        // While the player is enlarged, pickup does nothing, so no flight starts.
        if (GameData.Instance.CurPlayerState == PlayerState.Enlarge)
        {
            return;
        }

        PlayerController.Instance.StartFly(GameData.AircraftTime);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.Fly, 101, 0);
    }

    public override void PlayItemAnimation()
    {
        if (partcile != null)
        {
            partcile.gameObject.SetActive(true);
            partcile.Play();
        }
    }

    public override void Reset()
    {
        if (partcile != null)
        {
            partcile.Stop();
            partcile.gameObject.SetActive(false);
        }
        base.Reset();
    }
}
