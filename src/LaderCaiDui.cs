/*
 * Adds no behaviour to ObstacleBase; Start and Update do nothing.
 */
using UnityEngine;

public class LaderCaiDui : ObstacleBase
{

    void Start()
    {

    }

    void Update()
    {

    }
}
