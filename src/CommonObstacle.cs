/*
 * On reset, reactivates every child and puts each back at its parent's origin, after the base
 * reset.
 */
using UnityEngine;

public class CommonObstacle : ObstacleBase
{
    public override void Reset()
    {
        base.Reset();

        for (int i = 0, length = transform.childCount; i < length; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
            transform.GetChild(i).localPosition = Vector3.zero;
        }
    }
}
