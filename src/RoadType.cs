/// <summary>
/// Kinds of road segment; ItemGroupData names them in its data.
/// </summary>
public enum RoadType
{
	// 森林
	ForestStraight,
	ForestBamboo,
	ForestKarst,
	// 沙漠
	DesertStraight,
	DesertCactus,
	DesertCliff,
	OutskritBridge,
	// 过渡段：沙漠到森林，森林到沙漠
	DToFStraight,
	FToDStraight,
}
