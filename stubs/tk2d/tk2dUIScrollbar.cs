// Stand-in for 2D Toolkit's tk2dUIScrollbar: a slider whose Value (0..1, clamped) the scripts
// set and read; the host sets it to "drag" the slider.
using UnityEngine;

public class tk2dUIScrollbar : MonoBehaviour
{
	float value;

	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}
