/*
 * Displays the selected character model next to its upgrade panel. Init reads the selected model
 * id and passes it to the upgrade part. It then spawns that model's prefab from "ModelPool" under
 * the container, resets the model's local transform, and caches its AnimatorManager. Show slides
 * the left, right and bottom panels in from their hide positions. PlayModelAnim and PlayAnim call
 * each other through Invoke, forming a loop: animation 2 plays, one second later the model idles,
 * and after 5 to 10 seconds the cycle repeats.
 */
using UnityEngine;
using PathologicalGames;
using DG.Tweening;

public class GameModelBox : UIBoxBase
{
    public static GameModelBox Instance;
    public Transform LeftContentTran;
    public Transform RightContentTran;
    public Transform BottomContentTran;

    private int selectModelId;
    public Transform modelListContainer;

    public GameUpgradePart gameUpgradePart;

    private AnimatorManager modelAnim;
    float randomDeltaTime = 6;

    public override void Init()
    {

        Instance = this;
        selectModelId = SingletonBase<PlayerData>.Instance.GetSelectedModel();

        //更新人物属性数据信息
        gameUpgradePart.Init(selectModelId);

        SpawnPool modelPool = PoolManager.Pools["ModelPool"];
        Transform modelTran = modelPool.Spawn(ModelData.Instance.GetPrefabName(selectModelId));
        modelTran.parent = modelListContainer;
        modelTran.localPosition = Vector3.zero;
        modelTran.localRotation = Quaternion.Euler(0, 0, 0);
        modelTran.localScale = Vector3.one;
        modelTran.gameObject.SetActive(true);

        // Only direct children are moved to layer 9; the root and deeper descendants keep their
        // layers.
        for (int i = 0; i < modelTran.childCount; i++)
        {
            modelTran.GetChild(i).gameObject.layer = 9;
        }

        modelAnim = modelTran.GetComponent<AnimatorManager>();
    }

    public override void Back()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        Hide();
    }

    void PlayModelAnim()
    {
        modelAnim.Show(2);
        // Both pending invokes are cancelled before one is scheduled, so at most one step of the
        // cycle is waiting at a time.
        CancelInvoke("PlayModelAnim");
        CancelInvoke("PlayAnim");
        Invoke("PlayAnim", 1);

    }

    void PlayAnim()
    {
        // The float overload picks any delay from 5 to 10 seconds, e.g. 7.3, for the next
        // PlayModelAnim.
        randomDeltaTime = Random.Range(5f, 10f);
        modelAnim.Idle();
        CancelInvoke("PlayAnim");
        CancelInvoke("PlayModelAnim");
        Invoke("PlayModelAnim", randomDeltaTime);
    }

    public override void Show()
    {
        gameObject.SetActive(true);
        LeftContentTran.localPosition = GlobalConst.LeftHidePos;
        RightContentTran.localPosition = GlobalConst.RightHidePos;
        BottomContentTran.localPosition = GlobalConst.BottomHidePos;

        // The quality flag only chooses the easing; targets and duration are the same on both
        // branches.
        if (QualitySetting.IsHighQuality)
        {
            LeftContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
            RightContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
            BottomContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutElastic);
        }
        else
        {
            LeftContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
            RightContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
            BottomContentTran.DOLocalMove(GlobalConst.ShowPos, GlobalConst.PlayTime).SetEase(Ease.OutBack);
        }

        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSayFive, 101);

    }

    public override void Hide()
    {
        // Hiding this box also hides the money box, which requires GameMoneyBox.Instance to have
        // been set by its Init.
        gameObject.SetActive(false);
        GameMoneyBox.Instance.Hide();

        UIManager.Instance.Hide(UIBoxType.GameModelBox);
    }

    void BackOnClick()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.ButtonClick, 101);
        Hide();
    }

}
