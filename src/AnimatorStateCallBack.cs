/*
 * Keeps the shared GameData player state and the AnimatorManager flags in step with the animator.
 * Unity calls OnStateEnter and OnStateExit as states on this state machine start and finish, and
 * each callback matches the state by its full path from AnimatorNameDefine. Entry sets
 * CurPlayerState and isJumping; exit clears flags, calls ResetLeftRigth, sets gravity or starts
 * flight.
 */
using UnityEngine;

public class AnimatorStateCallBack:StateMachineBehaviour {

    /// <summary>
    /// Hidden from the Inspector, so it must be assigned from code before any transition reaches
    /// these callbacks.
    /// </summary>
    [HideInInspector]
    public  AnimatorManager animatorController;

   public override  void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName(AnimatorNameDefine.RunState))
        {
            // Entering run sets the state back to Null and calls ResetLeftRigth, unless the player
            // is Enlarge, which is kept.
            if (MonoSingletonBase<GameData>.Instance.CurPlayerState != PlayerState.Enlarge)
            {
                MonoSingletonBase<GameData>.Instance.CurPlayerState = PlayerState.Null;
                animatorController.ResetLeftRigth();
            }
        }
        else if (stateInfo.IsName(AnimatorNameDefine.RollState))
        {
            // Roll, PreFly and Fly are set without an Enlarge check, so they replace Enlarge.
            MonoSingletonBase<GameData>.Instance.CurPlayerState = PlayerState.Roll;
        }
        else if (stateInfo.IsName(AnimatorNameDefine.PreFlyState))
        {
            MonoSingletonBase<GameData>.Instance.CurPlayerState = PlayerState.PreFly;
        }
        else if (stateInfo.IsName(AnimatorNameDefine.FlyState))
        {
            MonoSingletonBase<GameData>.Instance.CurPlayerState = PlayerState.Fly;

        }
        // This check is separate from the chain above. Entering jump sets isJumping, and entering
        // any other state clears it; entering jump while Enlarge leaves the flag as it was.
        if (stateInfo.IsName(AnimatorNameDefine.JumpState))
        {
            if (MonoSingletonBase<GameData>.Instance.CurPlayerState != PlayerState.Enlarge)
            {
                MonoSingletonBase<GameData>.Instance.CurPlayerState = PlayerState.Jump;
                animatorController.isJumping = true;
            }
        }
        else
        { 
            animatorController.isJumping = false;
        }



    }
  public  override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName(AnimatorNameDefine.RunState))
        {
           animatorController.canDoLittleAction = false;
        }
        if (stateInfo.IsName(AnimatorNameDefine.RollState))
        {
            animatorController.ResetLeftRigth();
        }
        else if (stateInfo.IsName(AnimatorNameDefine.JumpState))
        {
        }
        else if (stateInfo.IsName(AnimatorNameDefine.LastFlyState))
        {
            // Leaving LastFlyState sets gravity to 20 through SetGrative.
            animatorController.playerController.SetGrative(20);
        }
        else if (stateInfo.IsName(AnimatorNameDefine.JumpDownState))
        {
            animatorController.isJumping = false;
        }
        else if (stateInfo.IsName(AnimatorNameDefine.PreFlyState))
        {
            // The flight duration is scaled: AircraftTime 10 and AircraftTimeAddPercent 1.5 give
            // Fly(15).
            animatorController.Fly(GameData.AircraftTime * GameData.Instance.AircraftTimeAddPercent);
        }
    }

}
