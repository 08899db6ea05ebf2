/// <summary>
/// The paid offers. The numbers are the ids of PayData (pay code, price, button text) and GiftData
/// (title, items) rows, which callers reach with (int)type:
/// 1 ChangwanGift, 2 CoinGift, 3 JewelGift, 4 JueseGfit, 5 JueseZaohuan, 6 NewPlayerGift,
/// 7 OneKeyToFullLevel, 8 PowerGift.
/// </summary>
public enum PayItemType
{
	ChangwanGift = 1,		// 畅玩礼包
	CoinGift = 2,			// 金币礼包
	JewelGift = 3,			// 宝石礼包
	JueseGfit = 4,			// 角色家族礼包
	JueseZaohuan = 5,		// 角色召唤
	NewPlayerGift = 6,		// 新手礼包
	OneKeyToFullLevel = 7,	// 一键满级
	PowerGift = 8,			// 体力礼包
}
