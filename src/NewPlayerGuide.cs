/*
 * Shows a tutorial overlay that pauses play and loops a hand sprite along one swipe direction,
 * with an arrow rotated to match. Show stores the expected GuideType, starts the matching
 * animation and sets GameData.Instance.IsPause. SlideOnDown and SlideOnUp record the pointer at
 * press and release. SlideOnUp sorts the swipe into a GuideType from its screen offset and
 * PlayerController.GetAngle. Only a swipe matching the stored type unpauses, stops the hand tween,
 * hides the overlay and passes the input on to PlayerController. Once isFinishNewPlayerGuide is
 * set, a matched Left or Right swipe also starts a delayed coroutine that ends the guide.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using System;

public class NewPlayerGuide : MonoBehaviour {
    /// <summary>
    /// Assigned by Init, which Start calls, so it is null until this component has started.
    /// </summary>
    public static NewPlayerGuide Instance;

    public GameObject GuideObj;
    public Transform arrow;
    /// <summary>
    /// The looping tweens all target this transform, which is what lets HOTween.Kill(hand) in
    /// SlideOnUp stop whichever one is running.
    /// </summary>
    public Transform hand;
    //新手引导步骤是否完成
    [HideInInspector]
    public bool isFinishNewPlayerGuide;

    /// <summary>
    /// The direction the current hint expects; SlideOnUp compares the classified swipe against it.
    /// </summary>
    GuideType guideType;

    private Vector3 downPos;            //滑动时手指按下的位置
    private Vector3 upPos;              //滑动时手指松开的位置
    /// <summary>
    /// Z rotations for the arrow, indexed by the animations: 0 for Right, 1 for Roll, 2 for Jump, 3
    /// for Left.
    /// </summary>
    Vector3[] arrowRotate = new Vector3[] 
    {
        new Vector3(0, 0, 270),
        new Vector3(0, 0, 180),
        new Vector3(0, 0, 0),
        new Vector3(0, 0, 90)
    };

    void Start()
    {        
        Init();
    }
    public void Init()
    {
        Instance = this;
    }

    /// <summary>
    /// 新手引导引导界面显示
    /// </summary>
    /// <param name="guideType"></param>
    public void Show(GuideType guideType)
    {
        this.guideType = guideType;
        GuideObj.SetActive(true);
        switch (guideType)
        {
            case GuideType.Left:
                ShowLeftAnimation();
                break;
            case GuideType.Right:
                ShowRightAnimation();
                break;
            case GuideType.Jump:
                ShowJumpAnimation();
                break;
            case GuideType.Roll:
                ShowRollAnimation();
                break;
        }
        // The flag stays set until a matching swipe in SlideOnUp clears it; a wrong swipe leaves
        // the game paused and the hint looping.
        GameData.Instance.IsPause = true;
    }
    void ShowLeftAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[3]);
        hand.localPosition = new Vector3(110, -38, 0);
        // With Loops(Int32.MaxValue, Restart) the hand snaps back to x 110 and repeats the 0.8 s
        // linear move until SlideOnUp kills it.
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(-45, -38, 0)).Loops(Int32.MaxValue,LoopType.Restart)
            .Ease(EaseType.Linear));
    }
    void ShowRightAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[0]);
        hand.localPosition = new Vector3(-45, -38, 0);
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(110, -38, 0)).Loops(Int32.MaxValue, LoopType.Restart)
            .Ease(EaseType.Linear));
    }
    void ShowRollAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[1]);
        hand.localPosition = new Vector3(32, 38, 0); 
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(32, -110, 0)).Loops(Int32.MaxValue, LoopType.Restart)
            .Ease(EaseType.Linear));
    }
    void ShowJumpAnimation()
    {
        arrow.localRotation = Quaternion.Euler(arrowRotate[2]);
        hand.localPosition = new Vector3(32, -110, 0);
        HOTween.To(hand, 0.8f, new TweenParms().Prop("localPosition", new Vector3(32, 38, 0)).Loops(Int32.MaxValue, LoopType.Restart)
            .Ease(EaseType.Linear));
    }

    /// <summary>
    /// Must run before SlideOnUp for the same swipe, since SlideOnUp measures every offset from
    /// downPos.
    /// </summary>
    void SlideOnDown()
    {
        downPos = Input.mousePosition;
    }

    void SlideOnUp()
    {
        upPos = Input.mousePosition;

        var correctAngle = PlayerController.GetAngle(downPos, upPos);

        // Left is the fallback, so any swipe no branch assigns counts as Left; a tap moving 5 px
        // right and 3 px up passes no 10 px test and matches a Left hint.
        GuideType upGuideType = GuideType.Left;

        //将手机的方向证明和实际游戏的方向正确匹配
        if (upPos.x - downPos.x > 10)
        {
            // A horizontal offset over 10 px is tested first, so diagonal swipes are judged here;
            // an angle of 30 gives Right, 60 gives Jump and -60 gives Roll.
            if (correctAngle < 45 && correctAngle > -45)
            {
                upGuideType = GuideType.Right;
            }
            else if (correctAngle >= 45)
            {
                upGuideType = GuideType.Jump;
            }
            else if (correctAngle <= -45)
            {
                upGuideType = GuideType.Roll;
            }           
        }
        else if (upPos.x - downPos.x < -10)
        {
            // For leftward swipes Jump and Roll swap angle signs compared with the rightward
            // block: 60 gives Roll and -60 gives Jump.
            if (correctAngle < 45 && correctAngle > -45)
            {
                upGuideType = GuideType.Left;
            }
            else if (correctAngle >= 45)
            {
                upGuideType = GuideType.Roll;
            }
            else if (correctAngle <= -45)
            {
                upGuideType = GuideType.Jump;
            }
        }
        else if (upPos.y - downPos.y > 10)
        {
            // Reached only when the horizontal offset is 10 px or less and the vertical offset is
            // over 10 px; an offset of exactly 0 sets nothing here and the swipe stays Left.
            if (upPos.x - downPos.x > 0)
            {
                if (correctAngle > 45 && correctAngle <= 90)
                {
                    upGuideType = GuideType.Jump;
                }
                else if (correctAngle <= 45 && correctAngle >= -45)
                {
                    upGuideType = GuideType.Right;
                }
            }
            else if (upPos.x - downPos.x < 0)
            {
                // An angle below -89 matches neither branch and leaves the swipe as Left.
                if (correctAngle < -45 && correctAngle >= -89)
                {
                    upGuideType = GuideType.Jump;
                }
                else if (correctAngle >= -45)
                {
                    upGuideType = GuideType.Left;
                }
            }
        }
        else if (upPos.y - downPos.y < -10)
        {
            // Mirrors the upward block for downward swipes, giving Roll or a sideways direction;
            // again an exact 0 horizontal offset stays Left.
            if (upPos.x - downPos.x > 0)
            {
                if (correctAngle > -89 && correctAngle < -45)
                {
                    upGuideType = GuideType.Roll;
                }
                else if (correctAngle >= -45)
                {
                    upGuideType = GuideType.Right;
                }
            }
            else if (upPos.x - downPos.x < 0)
            {
                if (correctAngle > 45 && correctAngle < 89)
                {
                    upGuideType = GuideType.Roll;
                }
                else if (correctAngle <= 45)
                {
                    upGuideType = GuideType.Left;
                }
            }
        }

        //如果滑动方向和引导方向相同则移除引导并且恢复游戏
        if (upGuideType == guideType)
        {
            // Unpausing, stopping the tween and hiding the overlay come before the input is
            // forwarded to PlayerController.
            GameData.Instance.IsPause = false;
            HOTween.Kill(hand);
            GuideObj.SetActive(false);

            switch (guideType)
            {
                case GuideType.Left:
                    PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Left);
                    // The last hint may be shown as Left too: it ends the guide like Right.
                    if (isFinishNewPlayerGuide)
                    {
                        // The coroutine is started by its name string, so renaming
                        // HideNewPlayerGuide will not be caught by the compiler.
                        StartCoroutine("HideNewPlayerGuide");
                    }
                    break;
                case GuideType.Right:
                    PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Right);
                    // The Left or Right step ends the guide, once isFinishNewPlayerGuide has been
                    // set.
                    if (isFinishNewPlayerGuide)
                    {
                        StartCoroutine("HideNewPlayerGuide");
                    }
                    break;
                case GuideType.Jump:
                    // Jump maps to DirectionInput.Up and Roll to Down; neither of these steps ends
                    // the guide.
                    PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Up);
                    break;
                case GuideType.Roll:
                    PlayerController.Instance.SetPlayerInput(PlayerController.DirectionInput.Down);
                    break;
            }
        }
    }

    IEnumerator HideNewPlayerGuide()
    {
        // One second after the finishing swipe, the new-player flag is cleared,
        // newPlayerGuideCheck is hidden and touch input is enabled again.
        yield return new WaitForSeconds(1.0f);
        //将新手引导状态置为false
        PlayerData.Instance.SetNewPlayerToFalse();
        PlayerController.Instance.newPlayerGuideCheck.SetActive(false);
        //可以响应玩家点击操作了
        PlayerController.Instance.isCanTouch = true;
    }
}
