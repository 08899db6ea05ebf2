// Stand-in for 2D Toolkit's tk2dUIScrollableArea: a scrolling list. Holds the content and
// visible lengths and the scroll position Value (0 = start, 1 = end, clamped like tk2d does).
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	float value;

	public float ContentLength { get; set; }

	public float VisibleAreaLength { get; set; }

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}
