/*
 * Drives one shop tile. Init reads the item's buy type, gift type, pay code, icon, title and
 * counts from ShopData and PayData by item id, then fills the price button and the count panel. A
 * click either pays at once through PayBuildPayManage or, when the shop's PayJsonData state is
 * active, hands the id to ShopSureBox for confirmation. On a "Success" result, PayCallBack credits
 * the bought amount and the gift amount to PlayerData and sends a purchase event. Init must run
 * before any click, because the click and the callback read the fields it sets.
 */
using UnityEngine;

/// <summary>
/// These names are matched against the type strings from ShopData by Enum.Parse, so table values
/// must spell them exactly. Null is the gift type for an item with no gift.
/// </summary>
public enum ShopItemType {
    Null,
    DoubleCoin,
    Coin,
    Jewel,
    Power
}

public class ShopItem : MonoBehaviour {
    public EasyFontTextMesh BuyButtonText;
    public EasyFontTextMesh NameText;
    public tk2dSprite IconSprite;
    //三类
    public Transform CoinTypeTran;
    public Transform JewelTypeTran1;
    public Transform JewelTypeTran2;
    public Transform DoubleCoinTran;
    //货币
    public EasyFontTextMesh CoinBuyCountText;
    public EasyFontTextMesh CoinGiftCountText;
    public EasyFontTextMesh JewelBuyCountText1;
    public EasyFontTextMesh JewelGiftCountText1;
    public EasyFontTextMesh JewelBuyCountText2;
    public EasyFontTextMesh DoubleCoinText;
    //数字
    int buyCount;
    int giftCount;
    int cost;
    /// <summary>
    /// The pay code resolved from the item's pay data id. It is passed to PayBuildPayManage.Pay
    /// when the purchase goes straight to payment.
    /// </summary>
    int payCodeIndex;
    ShopItemType buyType;
    ShopItemType giftType;
    int ItemID;

    public void Init(int itemId)
    {
        ItemID = itemId;
        // Enum.Parse here is case-sensitive and throws on any string that is not a ShopItemType
        // name.
        buyType =(ShopItemType)System.Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetBuyType(ItemID));
        giftType = (ShopItemType)System.Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetGiftType(ItemID));
        payCodeIndex = PayData.Instance.GetPayCode(ShopData.Instance.GetPayDataID(ItemID));
        // Both text setters branch on buyType, so they must run after it is assigned.
        // SetNumberText reads its counts straight from ShopData rather than from the fields parsed
        // below.
        SetBuyButtonText();
        IconSprite.SetSprite(ShopData.Instance.GetIconSpriteName(ItemID));
        SetNumberText();
        NameText.text = ShopData.Instance.GetTitleName(ItemID);
        // The buy count is not parsed for a DoubleCoin item and is set to 0. For every other type,
        // int.Parse throws on non-numeric table text.
        if (buyType != ShopItemType.DoubleCoin)
            buyCount = int.Parse(ShopData.Instance.GetBuyCount(ItemID));
        else
            buyCount = 0;
        giftCount = int.Parse(ShopData.Instance.GetGiftCount(ItemID));
    }

    /// <summary>
    /// 设置按钮文字
    /// </summary>
    public void SetBuyButtonText()
    {
        //BuyButton
        float cost = PayData.Instance.GetCost(ShopData.Instance.GetPayDataID(ItemID));
        // Once PlayerData's permanent multiplier flag equals 1, the double-coin tile shows the
        // activated label instead of a price.
        if (buyType == ShopItemType.DoubleCoin && SingletonBase<PlayerData>.Instance.GetForeverMultipleCoin() == 1)
            BuyButtonText.text = "已激活";
        else
            BuyButtonText.text = cost + "元";
    }

    /// <summary>
    /// 设置数字文字，包括赠送的
    /// </summary>
    public void SetNumberText()
    {
        string buyCount = ShopData.Instance.GetBuyCount(ItemID);
        string giftCount = ShopData.Instance.GetGiftCount(ItemID);
        // Each case leaves exactly one of the four count panels active. Power has no case, so a
        // Power tile keeps whatever panel states it already had.
        switch (buyType)
        {
            case ShopItemType.DoubleCoin:
                CoinTypeTran.gameObject.SetActive(false);
                JewelTypeTran1.gameObject.SetActive(false);
                JewelTypeTran2.gameObject.SetActive(false);
                DoubleCoinTran.gameObject.SetActive(true);
                DoubleCoinText.text = "永久有效";
                break;
            case ShopItemType.Coin:
                CoinTypeTran.gameObject.SetActive(true);
                CoinBuyCountText.text = buyCount.ToString();
                CoinGiftCountText.text = "送" + giftCount;
                JewelTypeTran1.gameObject.SetActive(false);
                JewelTypeTran2.gameObject.SetActive(false);
                DoubleCoinTran.gameObject.SetActive(false);
                break;
            case ShopItemType.Jewel:
                CoinTypeTran.gameObject.SetActive(false);
                DoubleCoinTran.gameObject.SetActive(false);
                // A Jewel item with no gift uses the second panel, which shows only the buy count.
                // Otherwise the first panel shows the buy count and the 送-prefixed gift count.
                if (giftType == ShopItemType.Null)
                {
                    JewelTypeTran1.gameObject.SetActive(false);
                    JewelTypeTran2.gameObject.SetActive(true);
                    JewelBuyCountText2.text = buyCount.ToString();
                }
                else
                {
                    JewelTypeTran1.gameObject.SetActive(true);
                    JewelTypeTran2.gameObject.SetActive(false);
                    JewelBuyCountText1.text = buyCount.ToString();
                    JewelGiftCountText1.text = "送" + giftCount;
                }
                break;
        }
    }

    /// <summary>
    /// 购买
    /// </summary>
    void BuyOnClick()
    {
        //不能Double
        if (buyType == ShopItemType.DoubleCoin && SingletonBase<PlayerData>.Instance.GetForeverMultipleCoin() == 1)
            return;
        //没开高级计费
        if (!SingletonBase<PayJsonData>.Instance.GetIsActivedState(PayJsonType.Shop))
        {
            // With the shop's advanced state off, payment starts immediately and PayCallBack
            // handles the result, skipping the confirm box.
            PayBuild.PayBuildPayManage.Instance.Pay(payCodeIndex, PayCallBack);
            return;
        }
        else//开了高级计费，用的时候要确认
        {
            //音效
            AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine, 101);
            //弹出购买信息
            ShopSureBox.Instance.InitData(ItemID);
            // InitData must run before the box is shown so it displays this item. The box is shown
            // through UIController in the game scene and through UIManager in any other scene.
            if (GlobalConst.SceneName == GlobalConst.Scene.Game)
                UIController.Instance.Show(UIBoxType.ShopSureBox);
            else
                UIManager.Instance.Show(UIBoxType.ShopSureBox);
        }
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="result"></param>
    public void PayCallBack(string result)
    {
        // Only the exact string "Success" credits anything; any other result just logs. The buy
        // switch and the gift switch run independently, so an item can credit one currency and
        // gift another.
        if (result.CompareTo("Success") == 0)
        {
            // For Coin and Jewel, the reported count is buy plus gift (100 bought plus 20 gifted
            // reports 120), but only buyCount is credited in this switch. The gift is credited in
            // the second switch.
            switch (buyType)
            {
                case ShopItemType.DoubleCoin:
                    SingletonBase<PlayerData>.Instance.SetForeverMultipleCoin(1);
                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever, "用户钻石数", SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    BuyButtonText.text = "已激活";
                    // DuplicateBoxManage.Instance must already exist here; its double-coin object
                    // is hidden once the permanent multiplier is bought.
                    DuplicateBoxManage.Instance.DoubleCoinObj.SetActive(false);
                    break;
                case ShopItemType.Coin:
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, buyCount);
                    CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Gold_, (buyCount + giftCount).ToString(), "用户钻石数", SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    break;
                case ShopItemType.Jewel:
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Jewel, buyCount);
                    CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Jewel_, (buyCount + giftCount).ToString(), "用户钻石数", SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    break;
                case ShopItemType.Power:
                    SingletonBase<PlayerData>.Instance.AddStrength(buyCount);
                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_Strength_Gift, "购买体力值", buyCount.ToString());
                    break;
            }
            // Gift credit runs after the buy credit. Null and any type without a case add nothing.
            switch (giftType)
            {
                case ShopItemType.Null:
                    break;
                case ShopItemType.Coin:
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Coin, giftCount);
                    break;
                case ShopItemType.Jewel:
                    SingletonBase<PlayerData>.Instance.AddItemNum(PlayerData.ItemType.Jewel, giftCount);
                    break;
                case ShopItemType.Power:
                    SingletonBase<PlayerData>.Instance.AddStrength(giftCount);
                    break;
            }
        }
        else
            Debug.Log("Fail");

    }
}
