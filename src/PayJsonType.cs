/// <summary>
/// The offers that the remote pay settings (PayJsonData) configure one by one.
/// </summary>
public enum PayJsonType
{
	Shop,
	Jubaopeng,			// 聚宝盆：永久双倍金币
	PowerGift,
	NewPlayerGiftBag,
	GoldenGiftBag,
	JewelGiftBag,
	ChangwanGift,
	AoteFamily,
	OneKeyToFullLevel,
	KuiZengGiftBag,		// 关卡内馈赠礼包
}
