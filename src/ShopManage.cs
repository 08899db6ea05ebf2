/*
 * Runs the shop panel. Init spawns six ShopItem tiles from the ItemPrefabPool pool into a two-row
 * grid and picks the hint text. Show slides the panel in and re-initialises every tile with ids 1
 * to 6, and Hide slides it out and deactivates it when the tween ends. Show finds the tiles again
 * by the names Init gives them, so the two must stay in step.
 */
using UnityEngine;
using PathologicalGames;
using PayBuild;
using DG.Tweening;

/// <summary>
/// 物品类型
/// </summary>
public enum ItemType {
    /// <summary>
    /// 体力
    /// </summary>
    Strength,
    /// <summary>
    /// 金币
    /// </summary>
    Coin,
    /// <summary>
    /// 钻石
    /// </summary>
    Jewel,

    // 路上的道具：金币、积分、能量
    QianDai,
    GoldHeap,
    Li,
    Guo2,
    ChaHuGuo,
    ZiJinHuLu,
    RenShenGuo,
    Leaf,

    // 路上的障碍
    LittleObstacle,
    DinosaurObstacle,
    JumpObstacle,
    RollObstacle,
    RollAndJumpObstacle,
    RollStone,
    Knife,
    FireWall,
    Chair,
    WoodCask,
    AboutObstacle,

    // 特殊事件
    AwardEvent,
    StrangeEvent,
    HighDifficultEvent,
    BossEvent,
}

public class ShopManage : UIBoxBase {

    /// <summary>
    /// Set in Init. ShopSureBox uses it to refresh the double-coin tile after a purchase.
    /// </summary>
    public static ShopManage Instance;

    public Transform ItemContainerTran;
    public EasyFontTextMesh HintText;

    //GameObject
    Transform ShopItemTran;
    ShopItem ShopItemScript;
    //Value
    int itemIndex;
    
    public override void Init()
    {
        Instance = this;
        //初始化每个商品，上限是6
        SpawnPool ItemPrefabPool = PoolManager.Pools["ItemPrefabPool"];
        for (int i = 1; i <= 6; i++)
        {
            ShopItemTran = ItemPrefabPool.Spawn("ShopItem");
            ShopItemTran.parent = ItemContainerTran;
            ShopItemTran.name = "ShopItem" + i;
            // Tiles 1 to 3 form the top row at x = -140, 0, 140 and y = 40. Tiles 4 to 6 reuse
            // those x values (tile 5 gives 140 * 0 = 0) at y = -210.
            if(i <=3)
                ShopItemTran.localPosition = new Vector3(140 * (i-2), 40, 0);
            else
                ShopItemTran.localPosition = new Vector3(140 * (i-5), -210, 0);
        }
        //文字提示
        if (SingletonBase<PayJsonData>.Instance.GetIsActivedState(PayJsonType.Shop))
        {
            HintText.text = SingletonBase<PayJsonData>.Instance.GetHintText(PayJsonType.Shop);
        }
        else
        {
            // Without the active shop state, the hint text falls back to a PayData tip entry.
            HintText.text = PayData.Instance.GetPayTips(16);
        }
    }

    public void CloseOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101);
        Hide();
    }

    public override void Hide()
    {
        //重置平移
        transform.DOKill();
        // DOKill first stops a running show tween so the two moves do not fight. The object is
        // deactivated only in HideCall, after the slide finishes.
        transform.DOLocalMove(GlobalConst.TopHidePos, GlobalConst.PlayTime).SetEase(Ease.InOutBack).OnComplete(HideCall);
        if(GlobalConst.SceneName == GlobalConst.Scene.Game)
            UIController.Instance.Hide(UIBoxType.ShopBox);
        else
            UIManager.Instance.Hide(UIBoxType.ShopBox);
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CloseClick, 101);
        Hide();
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        transform.localPosition = GlobalConst.TopHidePos;
        if (QualitySetting.IsHighQuality)
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.InOutElastic);
        }
        else//低画质
        {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.InOutBack);
        }
        //初始化
        for (int i = 1; i <= 6; i++)
            ItemContainerTran.FindChild("ShopItem"+i).GetComponent<ShopItem>().Init(i);
    }

    void HideCall()
    {
        gameObject.SetActive(false);
    }

    public void SetDoubleCoinBtnText()
    {
        // Only the tile named ShopItem1 is re-initialised. Its button switches to the activated
        // label when item id 1 is the double-coin item.
        ItemContainerTran.FindChild("ShopItem1").GetComponent<ShopItem>().Init(1);
    }
}
