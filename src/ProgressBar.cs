/*
 * Shows progress by sizing a mask over the unfilled part, so a proportion of 0.25 with width 136
 * leaves a 102-wide mask, then rebuilds the child named Mask.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour 
{
	public tk2dUIMask ProgressMask;//代表进度条
	public float width = 136;
	public float Height = 20;

    public void SetProgress(float proportion)
    {	 
		float filledWidth = width * Mathf.Clamp01(proportion);
		ProgressMask.size = new Vector2(width - filledWidth, ProgressMask.size.y);
		base.transform.FindChild("Mask").GetComponent<tk2dUIMask>().Build();
    }
}
