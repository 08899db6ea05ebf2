/// <summary>
/// The kind of road under the runner (set by RoadTypeCheck).
/// </summary>
public enum PlayerRoadState
{
	StraightRoad,	// 直路
	TunnelRoad,		// 隧道
	LowBridge,		// 矮桥
}
