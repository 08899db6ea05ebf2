/*
 * Obstacle type that adds nothing to ObstacleBase and uses its behaviour unchanged.
 */
using UnityEngine;

public class BridgeObstacle : ObstacleBase
{
	
}
