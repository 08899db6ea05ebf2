/*
 * Confirmation dialog for a shop purchase. ShopItem calls InitData with an item id; InitData loads
 * the same ShopData and PayData fields as a tile and styles the description, buy button and close
 * button from PayJsonData for the matching pay type. BuyBtnOnClick starts payment with the stored
 * pay code. On "Success", PayCallBack hides the box, credits PlayerData and refreshes the shop's
 * double-coin tile. InitData must run before Show and before the buy click, because the display
 * and the callback both read its fields.
 */
using UnityEngine;
using DG.Tweening;

public class ShopSureBox : UIBoxBase {

    /// <summary>
    /// Set in Init. ShopItem reaches InitData through this reference before showing the box.
    /// </summary>
    public static ShopSureBox Instance;

    //标题
    public tk2dSprite TitleText;
    //说明
    public EasyFontTextMesh DescText;
    //购买按钮
    public EasyFontTextMesh GetBtText;
    //关闭按钮
    public tk2dSprite CloseBtSprite;
    //icon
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

    //Data
    //ID
    int ItemID;
    //DataValue
    int buyCount;
    int giftCount;

    /// <summary>
    /// Pay code looked up from the item's pay data id and used by BuyBtnOnClick; each InitData call
    /// replaces it.
    /// </summary>
    int payCodeIndex;
    ShopItemType buyType;
    ShopItemType giftType;

    public override void Init()
    {
        Instance = this;
    }
    public override void Show()
    {
        gameObject.SetActive(true);
        transform.localPosition = GlobalConst.TopHidePos;
        // Stops a hide tween that may still be running, so its completion callback cannot
        // deactivate the box after it has been shown again.
        transform.DOKill();
        if (QualitySetting.IsHighQuality)
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.InOutElastic);
        }
        else//低画质
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.InOutBack);
        }
    }

    public override void Hide()
    {
        transform.DOKill();
        // The object is deactivated only when this slide completes, through HideCall.
        transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).OnComplete(HideCall);
        if(GlobalConst.SceneName == GlobalConst.Scene.Game)
            UIController.Instance.Hide(UIBoxType.ShopSureBox);
        else
            UIManager.Instance.Hide(UIBoxType.ShopSureBox);
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="itemID"></param>
    public void InitData(int itemID)
    {
        ItemID = itemID;
        payCodeIndex = PayData.Instance.GetPayCode(ShopData.Instance.GetPayDataID(ItemID));
        // Enum.Parse throws if the table's type string is not exactly a ShopItemType name.
        buyType = (ShopItemType)System.Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetBuyType(ItemID));
        giftType = (ShopItemType)System.Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetGiftType(ItemID));
        //计数
        if (buyType != ShopItemType.DoubleCoin)
            buyCount = int.Parse(ShopData.Instance.GetBuyCount(ItemID));
        else
            buyCount = 0;
        // The gift count is parsed for every type, including DoubleCoin, so the table must hold a
        // number here.
        giftCount = int.Parse(ShopData.Instance.GetGiftCount(ItemID));
        //标题
        TitleText.SetSprite(ShopData.Instance.GetTitleSprite(itemID));
        //icon
        IconSprite.SetSprite(ShopData.Instance.GetIconSpriteName(ItemID));
        //描述
        string btName, descText;
        //高级计费
        PayJsonType jsonType = PayJsonType.Shop;
        // The pay config key follows the buy type. DoubleCoin maps to Jubaopeng and Power to
        // PowerGift; Coin, Jewel and Null keep Shop.
        switch (buyType)
        {
            case ShopItemType.DoubleCoin:
                jsonType = PayJsonType.Jubaopeng;
                break;
            case ShopItemType.Power:
                jsonType = PayJsonType.PowerGift;
                break;
        }
        // When PayJsonData controls the button, the button text is built from the pay type and the
        // PayData cost. Otherwise PayData supplies the button name directly.
        if (SingletonBase<PayJsonData>.Instance.GetIsJsonCtrlBt())
            btName = SingletonBase<PayJsonData>.Instance.GetButtonText(jsonType, PayData.Instance.GetCost(ShopData.Instance.GetPayDataID(itemID)));
        else
            btName = PayData.Instance.GetPayBtName(ShopData.Instance.GetPayDataID(itemID));
        descText = SingletonBase<PayJsonData>.Instance.GetHintText(jsonType);
        //设置文字
        if (SingletonBase<PayJsonData>.Instance.GetHintTextDependOnBt())
        {
            // The button text is wrapped in double quotes and placed directly in front of the
            // hint, so the description names the button the player must press.
            DescText.text = "\"" + btName + "\"" + descText;
        }
        else
        {
            DescText.text = descText;
        }

        CloseBtSprite.SetSprite(SingletonBase<PayJsonData>.Instance.GetCloseBtSprite(jsonType));
        CloseBtSprite.scale = SingletonBase<PayJsonData>.Instance.GetCloseBtScale(jsonType);

        // Top and bottom font colours get the same value, giving a flat fill. Shadow and outline
        // colours are overwritten only when those effects are already enabled on the mesh.
        DescText.FontColorTop = SingletonBase<PayJsonData>.Instance.GetHintTextColor(jsonType);
        DescText.FontColorBottom = SingletonBase<PayJsonData>.Instance.GetHintTextColor(jsonType);
        if (DescText.EnableShadow)
        {
            DescText.ShadowColor = SingletonBase<PayJsonData>.Instance.GetHintTextShadowColor(jsonType);
        }
        if (DescText.EnableOutline)
        {
            DescText.OutlineColor = SingletonBase<PayJsonData>.Instance.GetHintTextOutlineColor(jsonType);
        }
        //购买按键
        GetBtText.text = btName;

        //数量显示
        switch (buyType)
        {
            #region DoubleCoin
            // This panel selection matches ShopItem.SetNumberText, so a layout change must be made
            // in both places. A Power item hits no case and keeps the panels as the previous
            // InitData call left them.
            case ShopItemType.DoubleCoin:
                CoinTypeTran.gameObject.SetActive(false);
                JewelTypeTran1.gameObject.SetActive(false);
                JewelTypeTran2.gameObject.SetActive(false);
                DoubleCoinTran.gameObject.SetActive(true);
                DoubleCoinText.text = "永久有效";
                break;
            #endregion
            #region Coin
            case ShopItemType.Coin:
                CoinTypeTran.gameObject.SetActive(true);
                CoinBuyCountText.text = buyCount.ToString();
                CoinGiftCountText.text = "送" + giftCount;
                JewelTypeTran1.gameObject.SetActive(false);
                JewelTypeTran2.gameObject.SetActive(false);
                DoubleCoinTran.gameObject.SetActive(false);
                break;
            #endregion
            #region Jewel
            case ShopItemType.Jewel:
                CoinTypeTran.gameObject.SetActive(false);
                DoubleCoinTran.gameObject.SetActive(false);
                // With no gift, only the second jewel panel shows, holding just the buy count.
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
            #endregion
        }
        
    }


    public override void Back()
    {
        Hide();
    }

    void BuyBtnOnClick()
    {
        // Pays with the code stored by the latest InitData; the result comes back through
        // PayCallBack.
        PayBuild.PayBuildPayManage.Instance.Pay(payCodeIndex, PayCallBack);
    }

    void CloseBtOnClick()
    {
        Hide();
    }

    public void PayCallBack(string result)
    {
        //Success OR Cancel OR Failed
        if (result.CompareTo("Success") == 0)
        {
            // The box closes only on success; after a cancel or failure it stays open for another
            // attempt.
            Hide();
            
            switch (buyType)
            {
                //设置状态,数据储存，购买计费统计
                case ShopItemType.DoubleCoin:
                    SingletonBase<PlayerData>.Instance.SetForeverMultipleCoin(1);
                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever, "用户钻石数", SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    GetBtText.text = "已激活";
                    // ShopManage.Instance must be set, which means the shop's Init has run. Its
                    // first tile is rebuilt so it shows the activated label.
                    ShopManage.Instance.SetDoubleCoinBtnText();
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

            // Gift credit is applied after the buy credit. Types without a case add nothing.
            switch (giftType)
            {
                //什么也没有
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
