/*
 * Drives the character's Animator by setting named parameters and triggers for running, jumping,
 * rolling, turning, flying, death and win poses. Init must run before the other methods because it
 * fetches the Animator and hands this component to every AnimatorStateCallBack behaviour. In the
 * game scene, Init also ties animation speed to the game's pause state. Timed resets run as
 * coroutines that stop counting while GameData reports a pause. In testMode, Awake builds a
 * CharacterController and Update maps keys to these methods with simple gravity.
 */
using UnityEngine;
using System.Collections;
public class AnimatorManager : MonoBehaviour
{
    [HideInInspector]
    public PlayerController playerController;
    private Animator anim;
    private AnimatorStateInfo animState;
    private CharacterController character;
    /// <summary>
    /// Velocity used only in testMode; y holds vertical speed, set to jumpValue on a jump and
    /// lowered by graity each airborne frame.
    /// </summary>
    private Vector3 moveDelta = Vector3.zero;
    public bool isJumping = false;
    public bool testMode = false;
    private bool isEnlarge = false;
    public bool canDoLittleAction = true;
    /// <summary>
    /// With the defaults of 7 and 20, a test jump rises for 7 / 20 = 0.35 s before it starts to
    /// fall.
    /// </summary>
    public float graity = 20.0f;
    public float jumpValue = 7.0f;
    private Coroutine curCoroutine;
    public void Init(bool isGameStateEffect = true)
    {
        // Subscription needs both the flag and the game scene, so the test-mode Init leaves
        // animation speed unaffected by pause.
        if (isGameStateEffect && GlobalConst.SceneName == SceneStyle.GameScene)
        {
            MonoSingletonBase<GameData>.Instance.GameStateChangeEvent += new GameData.GameStateChangeHandler(GameStateChange);
        }
        anim = GetComponent<Animator>();
        // Each state machine behaviour on the controller is given a reference to this component,
        // so those behaviours can reach it.
        AnimatorStateCallBack[] animCallBackArray = anim.GetBehaviours<AnimatorStateCallBack>();
        for (int i = 0; i < animCallBackArray.Length; i++)
        {
            animCallBackArray[i].animatorController = this;
        }
    }
    private void Awake()
    {
        if (testMode)
        {
            // Test mode supplies its own CharacterController, 1.8 tall and centred at 0.9, so its
            // bottom sits at the object's origin.
            character = gameObject.AddComponent<CharacterController>();
            character.height = 1.8f;
            character.center = new Vector3(0, 0.9f, 0);
            anim = GetComponent<Animator>();
            Init(isGameStateEffect: false);
        }
    }
    void Update()
    {
        if (testMode)
        {
            animState = anim.GetCurrentAnimatorStateInfo(0);//基础层
            // The else-if chain handles at most one key per frame, checked in this order; W only
            // jumps while the controller is grounded.
            if (Input.GetKeyDown(KeyCode.W))
            {
                if (character.isGrounded)
                {
                    moveDelta.y = jumpValue;
                    Jump();
                }
            }
            else if (Input.GetKeyDown(KeyCode.S))
            {
                Roll();
            }
            else if (Input.GetKeyDown(KeyCode.A))
            {
                TurnLeft();
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                TurnRight();
            }
            else if (Input.GetKeyDown(KeyCode.Space))
            {
                Run();
            }
            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                Idle();
            }
            else if (Input.GetKeyDown(KeyCode.Q))
            {
                anim.SetBool("IsDead", true);
            }
            else if (Input.GetKeyDown(KeyCode.J))
            {
                SpeedUp();
            }
            else if (Input.GetKeyDown(KeyCode.B))
            {
                Skill();
            }
            else if (Input.GetKeyDown(KeyCode.F))
            {
                PlayPreFly();
            }
            else if (Input.GetKeyDown(KeyCode.T))
            {
                JumpSpring(1f);
            }
            else if (Input.GetKeyDown(KeyCode.K))
            {
                Opening();
            }
            else if (Input.GetKeyDown(KeyCode.G))
            {
                Show();
            }
            else if (Input.GetKeyDown(KeyCode.Y))
            {
                Win();
            }
            else if (Input.GetKeyDown(KeyCode.E))
            {
                // The new value is passed before the flag flips, so each E press alternates the
                // Enlarge bool.
                Enlarge(!isEnlarge);
                isEnlarge = !isEnlarge;
            }
            else if (Input.GetKeyDown(KeyCode.L))
            {
                LittleAction();
            }
            // Gravity accumulates only while airborne, so on the ground y keeps its last value;
            // Move still runs every frame.
            if (!character.isGrounded)
            {
                moveDelta.y -= graity * Time.deltaTime;
            }
            character.Move(this.moveDelta * Time.deltaTime);
        }    
    }
    public void Idle()
    {
        anim.SetBool("IsStartRun", false);
    }
    public void Run()
    {
        anim.SetBool("IsStartRun", true);
        anim.SetBool("IsDead", false);
    }
    /// <summary>
    /// ZSpeed goes to 1 now and back to 0 after time unpaused seconds; overlapping calls each start
    /// a reset, and the first to expire zeroes it.
    /// </summary>
    public void SpeedUp(float time = 1)
    {
        anim.SetFloat("ZSpeed", 1);
        StartCoroutine(ResetFloatValue("ZSpeed", 0, time));
    }
    public void TurnLeft()
    {
        // Old turn triggers and bools are cleared first, so the two checks below set the
        // transition flags fresh for this turn only.
        ResetLeftRigth();
        SetDownToTurn();
        SetJumpToTurn();
        anim.SetFloat("ZSpeed", 0);
        anim.SetTrigger("TurnLeftTrigger");
    }
    public void TurnRight()
    {
        ResetLeftRigth();
        SetDownToTurn();
        SetJumpToTurn();
        anim.SetFloat("ZSpeed", 0);
        anim.SetTrigger("TurnRightTrigger");
    }
    /// <summary>
    /// Sets JumpToTurn only when GameData says the player is jumping and the base layer is past 0.7
    /// normalized time; for example, 0.75 qualifies and 0.5 does not.
    /// </summary>
    public void SetJumpToTurn()
    {
        animState = anim.GetCurrentAnimatorStateInfo(0);//基础层
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Jump && animState.normalizedTime > 0.7f)
        {
            anim.SetBool("JumpToTurn", true);
        }
    }
    /// <summary>
    /// Same rule for rolling with a 0.6 threshold, which sets DownToTurn instead.
    /// </summary>
    public void SetDownToTurn()
    {
        animState = anim.GetCurrentAnimatorStateInfo(0);//基础层
        if (MonoSingletonBase<GameData>.Instance.CurPlayerState == PlayerState.Roll && animState.normalizedTime > 0.6f)
        {
            anim.SetBool("DownToTurn", true);
        }
    }
    public void Enlarge(bool isEnlargeState)
    {
        anim.SetBool("Enlarge", isEnlargeState);
    }
    public void Dead(ObstacleBase obstacleBase)
    {
        // RandomValue selects the death variant: 1 for a moving obstacle and 0 for any other.
        if (obstacleBase.isMovingObstacle)
        {
            anim.SetFloat("RandomValue", 1);
        }
        else
        {
            anim.SetFloat("RandomValue", 0);
        }
        anim.SetBool("IsDead", true);
    }
    //开场动画
    public void Opening()
    {
        anim.SetTrigger("OpeningTrigger");
    }
    /// <summary>
    /// 展示动画
    /// </summary>
    /// <param name="showIndex">0 或 1 指定展示方式，2 为随机方式</param>
    public void Show(int showIndex = 2)
    {
        anim.SetTrigger("ShowTrigger");
        // With 2, the int overload of Random.Range picks 0 or 1 because its upper bound is
        // excluded; any other index is written as given.
        if (showIndex == 2)
        {
            anim.SetFloat("ShowBlend", UnityEngine.Random.Range(0, 2));
        }
        else
        {
            anim.SetFloat("ShowBlend", showIndex);
        }
    }
    public void Roll()
    {
        anim.SetFloat("ZSpeed", 0);
        // Random.Range(0, 2) yields 0 or 1, choosing one of two roll variants; Jump picks its
        // variant the same way.
        anim.SetFloat("RollBlend", UnityEngine.Random.Range(0, 2));
        anim.SetTrigger("DownTrigger");
    }
    public void Jump()
    {
        anim.SetFloat("ZSpeed", 0);
        anim.SetFloat("JumpBlend", UnityEngine.Random.Range(0, 2));
        anim.SetTrigger("JumpTrigger");
    }
    public void JumpSpring(float time)
    {
        anim.SetTrigger("SpringJumpTrigger");
    }
    public void Skill()
    {
        anim.SetTrigger("SkillTrigger");
    }
    public void Win()
    {
        anim.SetBool("IsStartRun", false);
        anim.SetBool("IsWin", true);
    }
    //终止跳跃状态
    public void ResetState()
    {
        // Only this flag changes; no animator parameter is touched.
        isJumping = false;
    }
    public void ResetTriggle()
    {
        ResetLeftRigth();
        // Clearing JumpTrigger as well stops a jump queued earlier from firing later.
        anim.ResetTrigger("JumpTrigger");
    }
    public void ResetLeftRigth()
    {
        // A trigger stays set until a transition consumes it, so both are reset along with the two
        // turn bools.
        anim.ResetTrigger("TurnRightTrigger");
        anim.ResetTrigger("TurnLeftTrigger");
        anim.SetBool("JumpToTurn", false);
        anim.SetBool("DownToTurn", false);
    }
    /// <summary>
    /// 小动作动画
    /// </summary>
    public void LittleAction()
    {
        anim.SetTrigger("LittleActionTrigger");
    }
    public void PlayPreFly()
    {
        anim.SetTrigger("PreFlyTrigger");
    }
    public void PlayFlyDown()
    {
        anim.SetTrigger("FlyDownTrigger");
    }
    /// <summary>
    /// Paused frames do not consume time. A time of 0 or less plays FlyDown at once.
    /// </summary>
    public void Fly(float time)
    {
        StartCoroutine(FlyTime(time));
    }
    IEnumerator FlyTime(float time)
    {
        // Each unpaused frame subtracts deltaTime; for example, 1 s at 60 fps ends after about 60
        // such frames, and then FlyDown fires.
        while (time > 0)
        {
            // While paused, this inner loop yields without touching time.
            while (MonoSingletonBase<GameData>.Instance.IsPause)
                yield return 0;
            time -= Time.deltaTime;
            yield return 0;
        }
        PlayFlyDown();
    }
    public void Attack1()
    {
        anim.SetTrigger("AttackTrigger");
    }
    public void SetSpeed(float speed)
    {
        // Scales playback of the whole Animator; 0 freezes it.
        anim.speed = speed;
    }
    /// <summary>
    /// Uses the same pause-aware countdown as FlyTime, then writes value into the named float
    /// parameter.
    /// </summary>
    IEnumerator ResetFloatValue(string key, float value, float time)
    {
        while (time > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
                yield return 0;
            time -= Time.deltaTime;
            yield return 0;
        }
        anim.SetFloat(key, value);
    }
    /// <summary>
    /// Uses the same countdown, then writes value into the named bool parameter.
    /// </summary>
    IEnumerator ResetBoolValue(string key, bool value, float time)
    {
        while (time > 0)
        {
            while (MonoSingletonBase<GameData>.Instance.IsPause)
                yield return 0;
            time -= Time.deltaTime;
            yield return 0;
        }
        anim.SetBool(key, value);
    }

    private void GameStateChange(bool isGamePause, bool isGameEnd)
    {
        // Only the pause flag is read; unpausing sets speed to 1, replacing any other speed set
        // earlier through SetSpeed.
        if (isGamePause)
        {
            SetSpeed(0);
        }
        else
        {
            SetSpeed(1);
        }
    }
}
