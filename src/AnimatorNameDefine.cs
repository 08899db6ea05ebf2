/*
 * Holds the full animator state paths, each prefixed with the BaseLayer layer name.
 * AnimatorStateCallBack compares these with AnimatorStateInfo.IsName to tell which state was
 * entered or left.
 */
using UnityEngine;

public class AnimatorNameDefine  {

    public static readonly string RunState = "BaseLayer.move";
    public static readonly string RollState = "BaseLayer.roll";
    public static readonly string FlyState = "BaseLayer.fly";
    public static readonly string PreFlyState = "BaseLayer.preFly";
    public static readonly string LastFlyState = "BaseLayer.feijiangluo";
    public static readonly string JumpState = "BaseLayer.jump";
    public static readonly string SpringJumpState = "BaseLayer.TanHuangTiao";
    public static readonly string DeadState = "BaseLayer.dead";
    public static readonly string JumpDownState = "BaseLayer.jumpdown";
}
