/*
 * Spawns stars from the "StarPool" pool in timed bursts and takes them back when StarItem finishes
 * its animation.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class StarPoolManager : MonoBehaviour
{
    public static StarPoolManager Instance;
    private SpawnPool StarObjPool;
    private Transform StarTran;


    // Use this for initialization
    void Start()
    {
        // Instance is assigned in Start, so nothing should call Show or Recycle before this object
        // has started.
        Instance = this;
        if (StarObjPool == null)
        {
            StarObjPool = PoolManager.Pools["StarPool"];
        }
    }

    public void Show()
    {
        // Each call starts another endless loop, and nothing here stops it.
        StartCoroutine("ShowStar");
    }

    IEnumerator ShowStar()
    {
        while (true)
        {
            // Each cycle spawns 10 stars 0.1 s apart and then pauses 1 s, so a cycle takes about 2
            // s. Each star lives about 4 s, so roughly 20 are out at once.
            for (int i = 0; i < 10; i++)
            {
                StarTran = StarObjPool.Spawn("StarItem", transform);
                StarTran.GetComponent<StarItem>().Show();
                yield return new WaitForSeconds(0.1f);
            }
            yield return new WaitForSeconds(1);
        }
    }

    public void Recycle(Transform starTran)
    {
        StarObjPool.Despawn(starTran);
    }
}
