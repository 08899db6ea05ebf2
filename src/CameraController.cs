using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// The camera inside the follow rig. On a win, when the rig stops, it swings round in front of the
/// runner and looks back at the win pose.
/// </summary>
public class CameraController : MonoBehaviour
{
	public static CameraController Instance;

	/// <summary> 胜利时相机相对主角的位置和角度 </summary>
	public Vector3 winOffset = new Vector3(0, 3f, 7f);
	public Vector3 winAngles = new Vector3(15f, 180f, 0);
	public float winMoveTime = 1.5f;

	void Awake()
	{
		Instance = this;
	}

	public void Win()
	{
		Vector3 winPos = PlayerController.Instance.transform.position + winOffset;
		HOTween.To(transform, winMoveTime, new TweenParms().Prop("position", winPos).Prop("rotation", winAngles).Ease(EaseType.EaseInOutQuart));
	}
}
