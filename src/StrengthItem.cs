/*
 * Offers one fixed amount of strength for a coin price and buys it on demand; InitItem must set
 * the price and amount before any purchase.
 */
using UnityEngine;

/// <summary>
/// 单个声望项
/// </summary>
public class StrengthItem : MonoBehaviour
{
    public EasyFontTextMesh tmStrengthAdd;  //声望增加量
    public EasyFontTextMesh tmCost;     // 价格
    private int cost;                   //花费
    private int strengthAdd;            //增加的量
	private StrengthBoxManage parent;   //父节点物体
	
	/// <summary>
	/// 声望项的初始化
	/// </summary>
	public void InitItem(StrengthBoxManage parent, int strengthAdd, int cost)
	{
		this.parent = parent;
        //设置钱价格
        this.cost = cost;
        //设置增加的钱币
        this.strengthAdd = strengthAdd;
        //设置显示
        tmStrengthAdd.text = "X" + strengthAdd ;
        tmCost.text = cost + "";
    }
	
	/// <summary>
	/// 用金币购买声望
	/// </summary>
	public void BuyStrengthByCoin()
	{
		AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        //从序列化文件中获得玩家的金币
        int hasCoin = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin);
        if (hasCoin >= cost)
        {
			AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
            // 设置玩家的金币减去购置钱币
            SingletonBase<PlayerData>.Instance.SetItemNum(PlayerData.ItemType.Coin, hasCoin - cost);
            //为玩家添加声望
            SingletonBase<PlayerData>.Instance.AddStrength(strengthAdd);
            //收集信息
            CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_Strength, new string[]{ "用户钻石数",SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString()});
        }
        else
        {
            //钱币购买声望
			GiftBox.Instance.Show(PayItemType.CoinGift,BuyStrengthByCoin);
        }
	}
}
