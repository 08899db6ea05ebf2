using UnityEngine;

/// <summary>
/// Base for pickups and obstacles; each subclass supplies pickup, animation, init and reset
/// behaviour.
/// </summary>
public abstract class ItemBase : MonoBehaviour
{
    [HideInInspector]
    public bool isUseAbsorbing = false;//是否使用道具吸附

    [HideInInspector]
    public ItemGroup itemGroup;//当前道具属于的道具组

    /// <summary>
    /// Set to stop one item from hitting the player more than once.
    /// </summary>
    [HideInInspector]
    public bool IsHertPlayer = false;//当前道具是否碰撞到主角，防止重复碰撞

    public ItemType itemType;

    public abstract void GetItem();
    /// <summary>
    /// 播放道具的动画
    /// </summary>
    public abstract void PlayItemAnimation();
    public abstract void Init();
    public abstract void Reset();
    /// <summary>
    /// 吸附效果动画
    /// </summary>
    /// <param name="target"></param>
    public virtual void UseAbsorbAnim(Transform target)
    {

    }
    /// <summary>
    /// 播放由于使用不可撞击道具 碰撞到障碍时候效果
    /// </summary>
    /// <param name="target"></param>
    public virtual void MustKillEffect(PlayerController.MustKillKind mustKind)
    {      
    }
}
