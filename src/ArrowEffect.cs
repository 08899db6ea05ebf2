/*
 * Moves this marker to a target's position plus an offset each frame, and hands it back to
 * MissionPromptCheckManager for recycling after two seconds, when the target goes inactive, or
 * when the target becomes a child of the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArrowEffect : MonoBehaviour
{
    public void FollowTarget(Transform target, Vector3 offset)
    {
        offsetPos = offset;
        followTarget = target;
        recycleTime = 2;
        playerTran = PlayerController.Instance.transform;

        StartCoroutine(Following());
    }

    IEnumerator Following()
    {
        while (followTarget.gameObject.activeInHierarchy && recycleTime > 0)
        {
            // Pausing holds the countdown, since recycleTime only decreases after this wait ends.
            while (GameData.Instance.IsPause)
            {
                yield return 0;
            }

            if (followTarget.parent == playerTran)
            {
                MissionPromptCheckManager.Instace.Recycle(transform);
                yield break;
            }
            else
            {
                // localPosition is assigned a world position, so the marker lines up only if its
                // parent's space matches world space.
                transform.localPosition = followTarget.position + offsetPos;
            }
            recycleTime -= Time.deltaTime;
            yield return 0;
        }
        MissionPromptCheckManager.Instace.Recycle(transform);
    }


    private Vector3 offsetPos;
    private Transform followTarget;
    private float recycleTime = 2;
    private Transform playerTran;
}
