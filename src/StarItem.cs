/*
 * Plays a pooled star's short background effect and then hands the star back to StarPoolManager.
 */
using UnityEngine;
using Holoville.HOTween;


public class StarItem : MonoBehaviour
{
    public StarItem()
    {
    }

    public void Show()
    {
        // Random.Range with ints excludes the maximum, so x falls in -230..229 and y in -390..389.
        int offestX = UnityEngine.Random.Range(-230, 230);
        int offestY = UnityEngine.Random.Range(-390, 390);
        transform.localPosition = new Vector3(offestX, offestY, 0);
        tk2dSprite starSp = transform.GetComponent<tk2dSprite>();
        starSp.scale = Vector3.one;
        starSp.color = new Color(1, 1, 1, 0);

        // For the first second the star fades in from alpha 0 to 0.1.
        HOTween.To(starSp, 1f,
            new TweenParms().Prop("color", new Color(1, 1, 1, 0.1f), false).Ease(EaseType.Linear)
        );
        // After the 1 s delay, the star shrinks to zero over 3 s while its alpha rises to 0.3.
        HOTween.To(starSp, 3f,
            new TweenParms().Prop("scale", Vector3.zero, false).Prop("color", new Color(1, 1, 1, 0.3f), false).Ease(EaseType.Linear).Delay(1f)
        );

        // The rotation runs alongside the shrink and ends at the same time, about 4 s after Show.
        // Its completion returns the star to the pool.
        HOTween.To(transform, 3f,
            new TweenParms().Prop("localRotation", Quaternion.Euler(0, 0, -90), false).Ease(EaseType.Linear).OnComplete(Recycle).Delay(1f)
        );
    }

    void Recycle()
    {
        StarPoolManager.Instance.Recycle(transform);
    }
}
