/*
 * Flies a charge particle with the given material to a fixed end point in 0.6 s. Its start point
 * depends on the player's road and state. On arrival it plays a collect effect when high quality
 * is on, and after two seconds it removes itself from the pool manager's list and is recycled.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections;

public class TipsChongNeng:MonoBehaviour
{
    public ParticleSystem chengNeng2;

    private SpawnPool TipObjPool;
    private Vector3 startPos = new Vector3(-84, 0, 0);
    private Vector3 endPos = new Vector3(-145, 332, 0);
    
    public void PlayParticle(Material material)
    {
        chengNeng2.GetComponent<Renderer>().material = material;
        // A tunnel road overrides the player state. Otherwise a jump starts at the origin, a roll
        // starts lowest at y -150, and any other state starts at y -100.
        if (MonoSingletonBase<GameData>.Instance.CurPlayerRoadState == PlayerRoadState.TunnelRoad)
        {
            startPos = new Vector3(0, 100, 0);
        }
        else
        {
            switch (MonoSingletonBase<GameData>.Instance.CurPlayerState)
            {
                case PlayerState.Jump:
                    startPos = Vector3.zero;
                    break;
                case PlayerState.Roll:
                    startPos = new Vector3(0, -150, 0);
                    break;
                default:
                    startPos = new Vector3(0, -100, 0);
                    break;
            }
        }
        transform.localPosition = startPos;

        chengNeng2.Play();
        Holoville.HOTween.HOTween.To(transform, 0.6f, new Holoville.HOTween.TweenParms().Prop("localPosition", endPos).OnComplete(PlaychengNeng3));
        // Recycle runs on its own two-second timer, independent of the 0.6 s tween, so the object
        // stays about 1.4 s after reaching endPos.
        StartCoroutine (Recycle());
    }

    void PlaychengNeng3()
    {
        if (QualitySetting.IsHighQuality)
        {
            PlayerInfo.Instance.PlayCollectEffect();
        }
    }

    IEnumerator Recycle()
    {
        yield return new WaitForSeconds(2);
        TipPoolManager.Instance.RemoveChongNengInList(transform);
        TipPoolManager.Instance.Recycle(transform);
    }
}
