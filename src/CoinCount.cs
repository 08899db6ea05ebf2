using UnityEngine;

public class CoinCount : MonoBehaviour {
    public tk2dTextMesh coinMultiText;

    /// <summary> 数值文本 </summary>
    private tk2dTextMesh CoinCountText;
    private GameData gameData;

    // 绑定游戏数据变化的回调
    void OnEnable()
    {
		// Handlers are added each time the object is enabled and removed when it is disabled.
		gameData = GameData.Instance;
		gameData.CollectCoinEvent += CoinCountChange;
		gameData.CoinMultipleEvent += CoinMultiChange;
        CoinCountText = GetComponent<tk2dTextMesh>();
    }

    // From the GameData they were added to, which a scene change may already have destroyed.
    void OnDisable()
    {
		gameData.CollectCoinEvent -= CoinCountChange;
		gameData.CoinMultipleEvent -= CoinMultiChange;
    }
	
	/// <summary>
	/// 改变金币总数
	/// </summary>
	/// <param name="coinNum">金币总数</param>
    void CoinCountChange(float coinNum)
    {
        // Fractional coins are truncated for display, e.g. 12.8 shows as 12.
        CoinCountText.text = ((int) coinNum).ToString();
    }

	/// <summary>
	/// 改变金币倍数
	/// </summary>
	/// <param name="coinMulti">金币倍数</param>
    void CoinMultiChange(float coinMulti)
    {
        // Truncation hides any multiplier from 1 up to below 2, e.g. 1.5 gives no label.
        if ((int) coinMulti == 1)
        {
            coinMultiText.gameObject.SetActive(false);
        }
        else
        {
            coinMultiText.gameObject.SetActive(true);
            coinMultiText.text = "X" + coinMulti;
        }
    }
}
