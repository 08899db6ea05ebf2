/*
 * A bridge obstacle whose collision first switches the player to straight-road state, then
 * resolves the hit. An enlarged player knocks it away, and a hide item or shield removes it.
 * Invincibility or a zero damage value leaves it in place, and otherwise it damages the player.
 * GetItem caches the transform that the knock-away coroutine moves, so GetItem must run before
 * MovingItem.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class MBridge : ObstacleBase
{
    public enum BridgeStyle
    {
        Centre, //居中
        Sizes,  //平面
    }

    public BridgeStyle curStyle;

    private Transform trans;

    public override void GetItem()
    {
        //主角修改当前状态为直行
        MonoSingletonBase<GameData>.Instance.CurPlayerRoadState = PlayerRoadState.StraightRoad;

        // Cached here because MovingItem translates trans every frame and only GetItem sets it.
        trans = transform;

        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Enlarge)
        {
            AudioManger.Instance.PlaySound(AudioManger.SoundName.HitBig);
            BeAttackedAnimation();
            return;
        }

        if(PlayerController.Instance.isReduceHideItem)
        {
            gameObject.SetActive(false);
            return;
        }

        if (MonoSingletonBase<GameData>.Instance.isInvincible)
            return;

        // A damage value of 0 or less means a harmless contact, so nothing further happens.
        if (reducePlayerHP <= 0)
        {
            return;
        }
        // The shield absorbs the hit: the bridge vanishes with the shield effect and no HP is
        // lost.
        if (PlayerController.Instance.CheckProtectShield())
        {
            gameObject.SetActive(false);
            PlayerController.Instance.ProtectShieldCollisionEffect();
            PlayObstacleSound();
            return;
        }
        else
        {
            if (isActive == false)
                return;
            IsHertPlayer = true;
            MonoSingletonBase<GameData>.Instance.ReducePlayerHP(reducePlayerHP, this);
            PlayObstacleSound();
        }

        // Reached only after damage was dealt; obstacle removal starts only if the player
        // survived.
        if (MonoSingletonBase<GameData>.Instance.PlayerHP > 0)
        {
            PlayerController.Instance.StartRemoveObstacle();
        }
    }

    public override void BeAttackedAnimation()
    {
        if (gameObject.activeInHierarchy == true)
            StartCoroutine(MovingItem());
    }

    IEnumerator MovingItem()
    {
        while (flytime > 0)
        {
            if (gameObject.activeInHierarchy == false)
            {
                gameObject.SetActive(false);
                yield break;
            }

            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }

            flytime -= Time.deltaTime;
            // Example: attackedSpeed 10 at deltaTime 0.02 moves it 0.2 units along attackedDirect
            // in local space per unpaused frame.
            trans.Translate(attackedDirect * attackedSpeed * Time.deltaTime);
            yield return 0;
        }

        gameObject.SetActive(false);
    }

    public override void Reset()
    {
        base.Reset();
        // Each child is made active again and moved back to its parent's origin.
        for (int i = 0, icout = transform.childCount; i <icout; i ++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            transform.GetChild(i).localPosition = Vector3.zero;
        }
    }
}
