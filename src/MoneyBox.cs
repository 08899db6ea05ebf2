/*
 * Shows the player's coin and jewel totals in a panel that slides in from above, and opens the
 * shop from either add button. Init subscribes to the PlayerData change events and fills both
 * texts. Each later change runs a one-second count animation from the number on screen to the new
 * total, and rewrites the text on every tween update.
 */
using UnityEngine;
using DG.Tweening;
public class MoneyBox : UIBoxBase {

    public static MoneyBox Instance;

    public EasyFontTextMesh CoinCountText;
    public EasyFontTextMesh JewelCountText;

    /// <summary>
    /// This is the value the coin tween writes to, and ChangeCoinAnim copies it into CoinCountText
    /// on each update.
    /// </summary>
    [HideInInspector]
    public int coinCount;
    [HideInInspector]
    public int jewelCount;

    public override void Init() {
        // Instance is set only once Init has run.
        Instance = this;
        SingletonBase<PlayerData>.Instance.CoinChangeEvent += ChangeCoin;
        SingletonBase<PlayerData>.Instance.JewelChangeEvent += ChangeJewel;

        CoinCountText.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Coin).ToString();
        JewelCountText.text = SingletonBase<PlayerData>.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString();
    }

    public override void Show() {
        gameObject.SetActive(true);
        // Resetting to the hidden position first makes every Show slide in from the top.
        transform.localPosition = GlobalConst.TopHidePos;
        if (QualitySetting.IsHighQuality) {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
        }
        else {
            transform.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
        }

    }

    public override void Back() {

    }

    public override void Hide() {
        gameObject.SetActive(false);
        UIController.Instance.Hide(UIBoxType.MoneyBox);
    }


    void AddGoldenOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.ShopBox);
    }

    void AddJewelOnClick() {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        UIController.Instance.Show(UIBoxType.ShopBox);
    }


    void ChangeCoin(int coin) {
        // The count starts from the displayed text, so it stays continuous: if the text reads 180
        // while counting to 250 and a total of 300 arrives, the old tween is killed by its id and
        // the new one counts from 180 to 300.
        coinCount = int.Parse(CoinCountText.text);
        DOTween.Kill("ChangeCoinId");
        DOTween.To(() => coinCount, (x) => {
            coinCount = x;
        }, coin, 1f)
        .OnUpdate(ChangeCoinAnim)
        .SetId("ChangeCoinId");
    }

    void ChangeCoinAnim() {
        CoinCountText.text = coinCount.ToString();
    }

    void ChangeJewel(int jewel) {
        // This uses the same restart scheme as ChangeCoin but its own tween id, so coin and jewel
        // animations never cancel each other.
        jewelCount = int.Parse(JewelCountText.text);
        DOTween.Kill("ChangeJewelId");
        DOTween.To(() => jewelCount, (x) => {
            jewelCount = x;
        }, jewel, 1f)
        .OnUpdate(ChangeJewelAnim)
        .SetId("ChangeJewelId");
    }

    void ChangeJewelAnim() {
        JewelCountText.text = jewelCount.ToString();
    }
}
