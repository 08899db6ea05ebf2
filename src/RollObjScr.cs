/*
 * A rolling obstacle that, once its animation plays, moves backward at moveSpeed while spinning
 * rotateChild about its x axis. It halts during pause and ends when deactivated, and moveRoutine
 * holds the running loop so a restart or Reset can stop it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RollObjScr : ObstacleBase
{
    public float moveSpeed;
    public float rotatSpeed;
    public Transform rotateChild;

    private Coroutine moveRoutine;

    public override void PlayItemAnimation()
    {
        // One move loop at a time, however often the animation is played.
        if (moveRoutine != null)
        {
            StopCoroutine(moveRoutine);
        }
        moveRoutine = StartCoroutine(Move());
    }

    IEnumerator Move()
    {
        while (transform.gameObject.activeInHierarchy)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
            {
                yield return 0;
            }
            transform.Translate(moveSpeed * Time.deltaTime * Vector3.back);
            // Example: moveSpeed 10, rotatSpeed 180 and deltaTime 0.02 give 0.2 units back and 3.6
            // degrees of negative rotation about x per frame.
            rotateChild.Rotate(-rotatSpeed * Time.deltaTime * Vector3.right);
            yield return 0;
        }
    }

    public override void Reset()
    {
        if (moveRoutine != null)
        {
            StopCoroutine(moveRoutine);
            moveRoutine = null;
        }
        base.Reset();   
    }

    void Update()
    {
        // Pressing A restarts the move loop each time it is pressed.
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlayItemAnimation();
        }
    }
}
