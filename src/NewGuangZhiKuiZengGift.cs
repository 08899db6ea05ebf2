/*
 * A level gift pickup that stays visible only when the selected level shows gifts, its reward has
 * not yet been taken and a model type exists. Each setup that hides it records a show with 0. Each
 * pickup records 1 and opens the pay box.
 */
using System;
using UnityEngine;

public class NewGuangZhiKuiZengGift : PropsBase
{
    public GameObject BianShenGObj;
    public GameObject ShenTongGObj;
    public override void Init()
    {
        base.Init();

        int curLevel = SingletonBase<PlayerData>.Instance.GetSelectedLevel(); 
        if (LevelData.Instance.GetIsShowLevelGift(curLevel) == false)
        {
            SingletonBase<PlayerData>.Instance.AddLongGongZhiBaoShowedTimes(curLevel,0);
            HideObj();
            return;
        }

        if (SingletonBase<PlayerData>.Instance.GetLongGongZhiBaoGetedState(curLevel))
        {
            SingletonBase<PlayerData>.Instance.AddLongGongZhiBaoShowedTimes(curLevel, 0);
            HideObj();
            return;
        }

        string modelType = SingletonBase<PayJsonData>.Instance.GetDaoJuModelType(PayJsonType.KuiZengGiftBag, curLevel);
        if (modelType == null)
        {         
            HideObj();
            SingletonBase<PlayerData>.Instance.AddLongGongZhiBaoShowedTimes(curLevel, 0);
        }
        else
        {
            // Exactly one child shows when modelType is BianShen or ShenTong; any other string
            // leaves both hidden.
            BianShenGObj.SetActive(modelType.CompareTo("BianShen") == 0);
            ShenTongGObj.SetActive(modelType.CompareTo("ShenTong") == 0);
        }
    }

    public override void GetItem()
    {
        UIManager.Instance.Show(UIBoxType.GamePayBox);
        SingletonBase<PlayerData>.Instance.AddLongGongZhiBaoShowedTimes(SingletonBase<PlayerData>.Instance.GetSelectedLevel(), 1);
        HideObj();        
    }

    public override void PlayItemAnimation()
    {
    }

    /// <summary>
    /// base.Reset runs only when activeSelf is true, which is the object's own flag regardless of
    /// its parents.
    /// </summary>
    public override void Reset()
    {
        if (gameObject.activeSelf)
            base.Reset();
    }
}
