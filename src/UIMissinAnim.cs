/*
 * Moves a mission icon from the player's on-screen position to a target in the UI over half a
 * second, then despawns it into ItemPool.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using PathologicalGames;
public class UIMissinAnim : MonoBehaviour
{
    public tk2dSprite icon;
    private SpawnPool itemPool;
    private Camera MainCamera;
    private Camera UICamera;

    public void Anim(Vector3 pos, string missionIconSprite)
    {
        // The pool and both cameras are looked up once, on first use, by pool name and by tag.
        if (itemPool == null)
            itemPool = PoolManager.Pools["ItemPool"];

        if (MainCamera == null)
            MainCamera = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

        if (UICamera == null)
            UICamera = GameObject.FindWithTag("UICamera").GetComponent<Camera>();

        Vector3 playerScreenPos = MainCamera.WorldToScreenPoint(PlayerController.Instance.transform.position);

        // Zero depth puts the converted point on the UI camera's own plane.
        playerScreenPos.z = 0;
        // The start is set in world space, but the tween target pos is a localPosition, so pos is
        // read relative to the parent.
        this.transform.position = UICamera.ScreenToWorldPoint(playerScreenPos);
        icon.SetSprite(missionIconSprite);
        // Killing any running tween first keeps a repeat call from having two tweens drive the
        // same transform.
        HOTween.Kill(this.transform);
        this.gameObject.SetActive(true);
        HOTween.To(this.transform, 0.5f, new TweenParms().
                                                    Prop("localPosition", pos).
                                                    OnComplete(new TweenDelegate.TweenCallback(Reset)));
    }
    private void Reset()
    {
        itemPool.Despawn(this.transform);
    }
}
