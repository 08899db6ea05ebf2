using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// The runner: forward motion, three lanes, swipes, jump and roll, pickups and the timed
/// power-ups. AnimatorManager plays the moves and its AnimatorStateCallBacks write
/// GameData.CurPlayerState; this class moves the CharacterController.
/// </summary>
public class PlayerController : MonoSingletonBase<PlayerController>
{
	public enum MustKillKind
	{
		None,
		Smash,		// 必杀：撞毁前方障碍
	}

	public enum RoadPosition
	{
		Left,
		Middle,
		Right,
	}

	public enum DirectionInput
	{
		Left,
		Right,
		Up,
		Down,
	}

	#region 参数
	public float laneWidth = 2.5f;
	public float laneChangeSpeed = 20f;		// x units a second
	public float jumpSpeed = 7f;
	public float flyHeight = 6f;
	public float flySpeed = 10f;
	public float enlargeScale = 2f;
	public float speedUpRate = 1.5f;
	public float minSwipeLength = 20f;		// pixels; shorter is a tap
	const float OpeningTime = 1.5f;
	const float RemoveObstacleTime = 1.5f;
	const float WinStandUpTime = 2f;
	const float StandHeight = 1.8f;			// the capsule, from the feet up
	#endregion

	#region 特效
	public ParticleSystem getCoinParticle;
	public ParticleSystem getNewPropParticle;
	public ParticleSystem getScoreParticle;
	public ParticleSystem getNLDouParticle;
	public ParticleSystem speedUpParticle;
	public ParticleSystem protectShieldCollisionParticle;
	public GameObject protectShield;
	#endregion

	[HideInInspector]
	public GameObject newPlayerGuideCheck;
	[HideInInspector]
	public bool isCanTouch = true;
	[HideInInspector]
	public bool isQuickChange;
	[HideInInspector]
	public bool isReduceHideItem;
	[HideInInspector]
	public bool speedUpLooping;			// a special event keeps the speed-up effect on
	[HideInInspector]
	public bool IsMustKillong;
	[HideInInspector]
	public MustKillKind curMustkill;

	public event Action PlayerWinToStandUpEvent;

	private AnimatorManager animatorManager;
	private CharacterController character;
	private Transform modelTran;
	private GameObject magnetCheck;
	private GameObject mustKillCheck;
	private GameObject enlargeCheck;
	private GameObject reduceHideItem;
	private int lane;						// -1 left, 0 middle, 1 right
	private float verticalSpeed;
	private float gravity = 20f;			// 0 while flying
	private bool isSpeedUp;
	private bool isSpringJump;
	private float mustKillEndZ;
	private bool isTouching;
	private Vector3 touchDownPos;
	private Dictionary<string, Coroutine> powerTimers = new Dictionary<string, Coroutine>();

	/// <summary>
	/// Links AnimatorManager, finds the trigger children, places the chosen hero and starts the
	/// opening. A new player's touch goes through the guide until it ends.
	/// </summary>
	public override void Init()
	{
		character = GetComponent<CharacterController>();
		animatorManager = GetComponent<AnimatorManager>();
		animatorManager.playerController = this;
		animatorManager.Init();

		magnetCheck = transform.FindChild("MagnetCheck").gameObject;
		mustKillCheck = transform.FindChild("MustKillCheck").gameObject;
		enlargeCheck = transform.FindChild("EnlargeCheck").gameObject;
		reduceHideItem = transform.FindChild("ReduceHideItem").gameObject;
		newPlayerGuideCheck = transform.FindChild("NewPlayerGuideCheck").gameObject;
		magnetCheck.SetActive(false);
		mustKillCheck.SetActive(false);
		enlargeCheck.SetActive(false);
		reduceHideItem.SetActive(false);
		bool isNewPlayer = PlayerData.Instance.GetNewPlayerState();
		newPlayerGuideCheck.SetActive(isNewPlayer);
		isCanTouch = !isNewPlayer;

		modelTran = PoolManager.Pools["ModelPool"].Spawn(ModelData.Instance.GetPrefabName(PlayerData.Instance.GetSelectedModel()), transform);
		modelTran.localPosition = Vector3.zero;
		modelTran.localRotation = Quaternion.Euler(0, 0, 0);
		modelTran.localScale = Vector3.one;
		modelTran.gameObject.SetActive(true);

		lane = 0;
		character.GroundY = GameData.Instance.curHeight;
		transform.position = new Vector3(0, GameData.Instance.curHeight, 0);
		StartCoroutine(Opening());
	}

	IEnumerator Opening()
	{
		animatorManager.Opening();
		yield return new WaitForSeconds(OpeningTime);
		while (GameData.Instance.IsPause)
			yield return 0;
		GameData.Instance.StartRun();
		animatorManager.Run();
	}

	void Update()
	{
		GameData data = GameData.Instance;
		if (!data.IsRunning)
		{
			isTouching = false;
			return;
		}
		ReadTouch();
		Move(data);
		if (IsMustKillong && transform.position.z >= mustKillEndZ)
			EndMustKill();
		bool hasShield = CheckProtectShield();
		if (protectShield.activeSelf != hasShield)
			protectShield.SetActive(hasShield);
	}

	#region 移动
	void Move(GameData data)
	{
		float dt = Time.deltaTime;
		float ground = data.curHeight;
		character.GroundY = ground;
		Vector3 pos = transform.position;
		float dx = Toward(pos.x, lane * laneWidth, laneChangeSpeed * dt);
		float dy;
		if (gravity > 0)
		{
			verticalSpeed -= gravity * dt;
			dy = verticalSpeed * dt;
		}
		else
		{
			// Flying: up to flight height in PreFly and Fly, down again until gravity comes back.
			bool isUp = data.CurPlayerState == PlayerState.PreFly || data.CurPlayerState == PlayerState.Fly;
			dy = Toward(pos.y, isUp ? ground + flyHeight : ground, flySpeed * dt);
			verticalSpeed = 0;
		}
		// A rolling runner is half as tall, so it passes under a high obstacle.
		character.height = data.CurPlayerState == PlayerState.Roll ? StandHeight / 2 : StandHeight;
		character.center = new Vector3(0, character.height / 2, 0);
		character.Move(new Vector3(dx, dy, data.runSpeed * dt));

		if (isSpringJump && verticalSpeed <= 0 && data.CurPlayerState == PlayerState.PreSpringJump)
			data.CurPlayerState = PlayerState.SpringJump;
		// Move stops on the ground.
		if (character.isGrounded)
		{
			verticalSpeed = Mathf.Max(verticalSpeed, 0);
			if (isSpringJump && dy <= 0)
			{
				isSpringJump = false;
				data.CurPlayerState = PlayerState.Null;
			}
		}
	}

	/// <summary>The step from value toward target, at most maxStep long.</summary>
	static float Toward(float value, float target, float maxStep)
	{
		return Mathf.Max(-maxStep, Mathf.Min(maxStep, target - value));
	}

	void ReadTouch()
	{
		if (!isCanTouch)
			return;
		if (Input.GetMouseButtonDown(0))
		{
			touchDownPos = Input.mousePosition;
			isTouching = true;
		}
		else if (isTouching && Input.GetMouseButtonUp(0))
		{
			isTouching = false;
			Vector3 upPos = Input.mousePosition;
			float dx = upPos.x - touchDownPos.x;
			float dy = upPos.y - touchDownPos.y;
			if (Math.Abs(dx) < minSwipeLength && Math.Abs(dy) < minSwipeLength)
				return;
			float angle = GetAngle(touchDownPos, upPos);
			if (angle > -45 && angle < 45)
				SetPlayerInput(dx > 0 ? DirectionInput.Right : DirectionInput.Left);
			else
				SetPlayerInput(dy > 0 ? DirectionInput.Up : DirectionInput.Down);
		}
	}

	/// <summary>
	/// atan(dy/dx) of a swipe in degrees, -90..90; the caller tells left from right by dx. A tap
	/// gives NaN.
	/// </summary>
	public static float GetAngle(Vector3 from, Vector3 to)
	{
		return (float)(Math.Atan((to.y - from.y) / (to.x - from.x)) * 180 / Math.PI);
	}

	public void SetPlayerInput(DirectionInput input)
	{
		switch (input)
		{
		case DirectionInput.Left:
			ChangeLane(-1);
			break;
		case DirectionInput.Right:
			ChangeLane(1);
			break;
		case DirectionInput.Up:
			Jump();
			break;
		case DirectionInput.Down:
			Roll();
			break;
		}
	}

	void ChangeLane(int step)
	{
		int newLane = Math.Max(-1, Math.Min(1, lane + step));
		if (newLane == lane)
			return;
		lane = newLane;
		if (step < 0)
			animatorManager.TurnLeft();
		else
			animatorManager.TurnRight();
	}

	void Jump()
	{
		// Only from the ground, and not during a flight or a spring jump.
		if (!character.isGrounded || gravity <= 0 || isSpringJump)
			return;
		verticalSpeed = jumpSpeed;
		animatorManager.Jump();
	}

	void Roll()
	{
		if (gravity <= 0)
			return;
		// Rolling in the air drops the runner fast.
		if (!character.isGrounded)
			verticalSpeed = -2 * jumpSpeed;
		animatorManager.Roll();
	}

	/// <summary>AnimatorStateCallBack restores 20 after a flight's landing.</summary>
	public void SetGrative(float gravity)
	{
		this.gravity = gravity;
	}

	public void SetPlayerPostion(RoadPosition position)
	{
		lane = (int)position - 1;
		Vector3 pos = transform.position;
		transform.position = new Vector3(lane * laneWidth, pos.y, pos.z);
	}
	#endregion

	#region 道具
	/// <summary>Hands every "Item" touched to its GetItem, except those the magnet pulls in.</summary>
	void OnTriggerEnter(Collider col)
	{
		// While enlarged the wider EnlargeCheck does this.
		if (!col.CompareTag("Item") || GameData.Instance.CurPlayerState == PlayerState.Enlarge)
			return;
		ItemBase item = col.GetComponent<ItemBase>();
		if (!item.isUseAbsorbing)
			item.GetItem();
	}

	/// <summary>
	/// Runs a power-up's end after time seconds of unpaused play. Taking the same power-up again
	/// restarts its time.
	/// </summary>
	void StartTimedPower(string key, float time, Action onEnd)
	{
		Coroutine running;
		if (powerTimers.TryGetValue(key, out running))
			StopCoroutine(running);
		powerTimers[key] = StartCoroutine(PowerCountDown(key, time, onEnd));
	}

	IEnumerator PowerCountDown(string key, float time, Action onEnd)
	{
		while (time > 0)
		{
			while (GameData.Instance.IsPause)
				yield return 0;
			time -= Time.deltaTime;
			yield return 0;
		}
		powerTimers.Remove(key);
		onEnd();
	}

	/// <summary>
	/// Lifts off through the PreFly animation. The flight lasts GameData.AircraftTime (lengthened
	/// by the flight skill), counted by AnimatorManager.Fly once PreFly ends; the landing restores
	/// gravity.
	/// </summary>
	public void StartFly(float time)
	{
		if (gravity <= 0)
			return;
		SetGrative(0);
		verticalSpeed = 0;
		animatorManager.PlayPreFly();
	}

	public void StartMagnetCheck(float time)
	{
		magnetCheck.SetActive(true);
		StartTimedPower("Magnet", time, () => magnetCheck.SetActive(false));
	}

	public void StartMultipleCoin(float time)
	{
		GameData data = GameData.Instance;
		if (!powerTimers.ContainsKey("MultipleCoin"))
			data.CoinMultiple *= 2;
		StartTimedPower("MultipleCoin", time, () => data.CoinMultiple /= 2);
	}

	/// <summary>Faster and unhurt for a while; the speed-up effect stays on in a special event.</summary>
	public void StartSpeedUp(float time)
	{
		isSpeedUp = true;
		RefreshInvincible();
		GameData.Instance.runSpeed = NormalSpeed() * speedUpRate;
		animatorManager.SpeedUp(time);
		PlayParticle(speedUpParticle);
		StartTimedPower("SpeedUp", time, () =>
		{
			isSpeedUp = false;
			RefreshInvincible();
			GameData.Instance.runSpeed = NormalSpeed();
			if (!speedUpLooping)
			{
				speedUpParticle.Stop();
				speedUpParticle.gameObject.SetActive(false);
			}
		});
	}

	/// <summary>The speed without a speed-up: the special event's while one is on.</summary>
	float NormalSpeed()
	{
		GameData data = GameData.Instance;
		return data.isInSpecialEvent ? data.specialEventSpeed : data.origRunSpeed;
	}

	/// <summary>Launched from the spring's lane; the state is SpringJump from the top to landing.</summary>
	public void StartSpringJump(float speed, Vector3 position)
	{
		if (gravity <= 0)
			return;
		lane = Math.Max(-1, Math.Min(1, (int)Math.Round(position.x / laneWidth)));
		isSpringJump = true;
		verticalSpeed = speed;
		GameData.Instance.CurPlayerState = PlayerState.PreSpringJump;
		animatorManager.JumpSpring(2 * speed / gravity);
	}

	/// <summary>Smashes what is ahead (MustKillCheck) for the given distance, unhurt.</summary>
	public void StartMustKillSkill(float distance)
	{
		IsMustKillong = true;
		// Each use counts for the daily "must-kill in one run" achievement.
		GameData.Instance.MustKillCount++;
		curMustkill = MustKillKind.Smash;
		mustKillEndZ = transform.position.z + distance;
		mustKillCheck.SetActive(true);
		RefreshInvincible();
		animatorManager.Skill();
	}

	void EndMustKill()
	{
		IsMustKillong = false;
		curMustkill = MustKillKind.None;
		mustKillCheck.SetActive(false);
		RefreshInvincible();
	}

	void RefreshInvincible()
	{
		GameData.Instance.isInvincible = isSpeedUp || IsMustKillong;
	}

	/// <summary>After a hit the player survives, ReduceHideItem clears the obstacles just ahead.</summary>
	public void StartRemoveObstacle()
	{
		isReduceHideItem = true;
		reduceHideItem.SetActive(true);
		StartTimedPower("RemoveObstacle", RemoveObstacleTime, () =>
		{
			isReduceHideItem = false;
			reduceHideItem.SetActive(false);
		});
	}

	/// <summary>The giant of the transformation zone; EnlargeCheck collects and smashes around it.</summary>
	public void Enlarge()
	{
		SetEnlarge(true, PlayerState.Enlarge, enlargeScale);
	}

	public void Recovery()
	{
		SetEnlarge(false, PlayerState.Null, 1);
	}

	void SetEnlarge(bool isEnlarge, PlayerState state, float scale)
	{
		GameData.Instance.CurPlayerState = state;
		animatorManager.Enlarge(isEnlarge);
		modelTran.localScale = Vector3.one * scale;
		enlargeCheck.SetActive(isEnlarge);
	}
	#endregion

	#region 护盾
	/// <summary>A stored shield (PlayerData) guards the player and is used up by a hit.</summary>
	public bool CheckProtectShield()
	{
		return PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield) > 0;
	}

	public void ProtectShieldCollisionEffect()
	{
		PlayerData.Instance.ReduceItemNum(PlayerData.ItemType.ProtectShield, 1);
		PlayParticle(protectShieldCollisionParticle);
	}

	public void HideProtectShield()
	{
		protectShield.SetActive(false);
	}
	#endregion

	#region 收集粒子特效
	public void PlayGetCoinParticle()
	{
		PlayParticle(getCoinParticle);
	}

	public void PlayGetNewPropParticle()
	{
		PlayParticle(getNewPropParticle);
	}

	public void PlayGetScoreParticle()
	{
		PlayParticle(getScoreParticle);
	}

	public void PlayGetNLDouParticle()
	{
		PlayParticle(getNLDouParticle);
	}

	static void PlayParticle(ParticleSystem particle)
	{
		particle.gameObject.SetActive(true);
		particle.Play();
	}
	#endregion

	/// <summary>
	/// Both ways of winning (WinItem, MissionState) end the run once through GameData.Win, which
	/// calls back here for the cheer; the player stands up a little later.
	/// </summary>
	public void Win()
	{
		if (!GameData.Instance.isWin)
		{
			GameData.Instance.Win();
			return;
		}
		animatorManager.Win();
		StartCoroutine(WinToStandUp());
	}

	IEnumerator WinToStandUp()
	{
		yield return new WaitForSeconds(WinStandUpTime);
		if (PlayerWinToStandUpEvent != null)
			PlayerWinToStandUpEvent();
	}
}
