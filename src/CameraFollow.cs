using UnityEngine;

/// <summary>
/// The camera rig: it stays at offset from the runner, following forward at once and easing
/// sideways and up so lane changes and jumps do not jerk. A hit shakes it briefly; after a win it
/// stays where it is.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public static CameraFollow Instance;

	/// <summary> 相机相对主角的位置 </summary>
	public Vector3 offset = new Vector3(0, 4f, -8f);
	/// <summary> 侧向和上下跟随的速度 </summary>
	public float followSpeed = 8f;
	/// <summary> 震动时长和幅度 </summary>
	public float shakeTime = 0.4f;
	public float shakeRange = 0.3f;

	private Transform target;
	private Vector3 followPos;
	private float shakeLeftTime;
	private bool isWin;

	void Awake()
	{
		Instance = this;
	}

	void LateUpdate()
	{
		if (isWin || !GlobalConst.IsReady)
		{
			return;
		}
		if (target == null)
		{
			target = PlayerController.Instance.transform;
			followPos = target.position + offset;
		}
		Vector3 targetPos = target.position + offset;
		float t = followSpeed * Time.deltaTime;
		followPos = new Vector3(Mathf.Lerp(followPos.x, targetPos.x, t), Mathf.Lerp(followPos.y, targetPos.y, t), targetPos.z);

		// The shake is added on top, so it never drifts the rig.
		Vector3 shake = Vector3.zero;
		if (shakeLeftTime > 0)
		{
			shakeLeftTime -= Time.deltaTime;
			shake = new Vector3(Random.Range(-shakeRange, shakeRange), Random.Range(-shakeRange, shakeRange), 0);
		}
		transform.position = followPos + shake;
	}

	/// <summary>
	/// 受击震屏
	/// </summary>
	public void ActiveShake()
	{
		shakeLeftTime = shakeTime;
	}

	public void Win()
	{
		isWin = true;
	}
}
