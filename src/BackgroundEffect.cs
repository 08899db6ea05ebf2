/*
 * Scrolls two cloud layers leftward without end, wrapping each cloud forward once it passes x =
 * -480. When a temple is assigned, it also pulses the temple sprite's alpha using an endless
 * DOTween yoyo. Awake caches the cloud children and starts the pulse, and LateUpdate moves and
 * wraps the clouds every frame.
 */
using UnityEngine;
using DG.Tweening;

public class BackgroundEffect : MonoBehaviour
{
    public Transform CenterCloudTran;
    public Transform BottomCloudTran;
    public Transform TempleTran;

    private Transform[] CenterCloudChildTran;
    private Transform[] BottomCloudChildTran;
    private float TempleColorA=1000;

    private void Awake()
    {
        // GetComponentsInChildren includes the root itself at index 0, which is why both wrap
        // loops start at 1.
        CenterCloudChildTran = CenterCloudTran.GetComponentsInChildren<Transform>();
        BottomCloudChildTran = BottomCloudTran.GetComponentsInChildren<Transform>();
        if(TempleTran!=null)
        {
            TempleLooming();
        }
    }

    /// <summary>
    /// 设置宝殿闪烁效果
    /// </summary>
    void TempleLooming()
    {
        // Killing by id first keeps a repeat call from stacking a second endless loop on the same
        // value.
        DOTween.Kill("TempleLooming");
        TempleColorA = 1000;
        // Tweens 1000 down to 200 over 8 seconds and back; ColorUpdate divides by 1000, so alpha
        // swings between 1.0 and 0.2.
        DOTween.To(() => TempleColorA, x => TempleColorA = x, 200, 8).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutBack).SetId("TempleLooming").OnUpdate(ColorUpdate);
    }
    // The endless tween would otherwise outlive the scene and colour a destroyed sprite.
    void OnDestroy()
    {
        DOTween.Kill("TempleLooming");
    }
    void ColorUpdate()
    {
        TempleTran.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, TempleColorA / 1000);
    }
    void LateUpdate()
    {
        CenterCloudTran.transform.Translate(Vector3.left * 15.0f * Time.deltaTime);
        BottomCloudTran.transform.Translate(Vector3.left * 15.0f * Time.deltaTime);
        for (int i = 1; i < CenterCloudChildTran.Length; i++)
        {
            if (CenterCloudChildTran[i].transform.position.x < -480)
            {
                CenterCloudChildTran[i].transform.localPosition += new Vector3(900, 0, 0);
            }
        }
        for(int i=1;i<BottomCloudChildTran.Length; i++)
        {
            if (BottomCloudChildTran[i].transform.position.x < -480)
            {
                BottomCloudChildTran[i].transform.localPosition += new Vector3(900, 0, 0);
            }
        }
    }
}
