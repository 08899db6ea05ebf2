/*
 * Pulses a sprite's color, or a text's top and bottom font colors, for as long as the object is
 * enabled. OnEnable picks the target, then ChangeAlphaTo0 and ChangeAlphaTo1 start each other
 * through OnComplete: 0.2 s toward the dim color, then 0.4 s back. Time-scale-independent updates
 * keep the pulse running when Time.timeScale is 0. OnDisable kills the target's tweens, which ends
 * the loop.
 */
using UnityEngine;
using Holoville.HOTween;

public class FlashEffect : MonoBehaviour 
{
    private EasyFontTextMesh SelfText;
    private tk2dSprite SelfSprite;
    public Color FromColor = new Color(1, 1, 1, 1);
    public Color ToColor = new Color(1, 1, 1, 0.3f);
	private bool IsSprite = true;
	void OnEnable () 
    {     
        if (SelfSprite == null)
        {
            SelfSprite = GetComponent<tk2dSprite>();
        }
	    if(SelfSprite == null)
	    {
	        IsSprite = false;
            SelfText = GetComponent<EasyFontTextMesh>();
			// The values are given on a 0 to 255 scale and divided by 255 to reach Unity's 0 to 1
			// range, so an alpha of 255 becomes 1 and an alpha of 80 becomes about 0.31.
			SelfText.FontColorTop = new Color(247,207,51,255)/255f;
            SelfText.FontColorBottom = new Color(247,207,51,255)/255f;
	    }
	    else
	    {
	        SelfSprite.color = FromColor;
	        IsSprite = true;
	    }
        ChangeAlphaTo0();
	}
	
	private void ChangeAlphaTo0()
	{
	    if (IsSprite)
	    {
	        HOTween.To(SelfSprite, 0.2f, new TweenParms().Prop("color", ToColor).UpdateType(UpdateType.TimeScaleIndependentUpdate).OnComplete(ChangeAlphaTo1));
        }
	    else
	    {
			// Only the second tween carries OnComplete, and both tweens share a duration, so the
			// loop continues once, when both finish.
			HOTween.To(SelfText, 0.2f, new TweenParms().Prop("FontColorTop", new Color(247,207,51,80)/255f).UpdateType(UpdateType.TimeScaleIndependentUpdate));
			HOTween.To(SelfText, 0.2f, new TweenParms().Prop("FontColorBottom", new Color(247,207,51,80)/255f).UpdateType(UpdateType.TimeScaleIndependentUpdate).OnComplete(ChangeAlphaTo1));
	    }
    }

    private void ChangeAlphaTo1()
    {
        if (IsSprite)
        {
	        HOTween.To(SelfSprite, 0.4f, new TweenParms().Prop("color", FromColor).UpdateType(UpdateType.TimeScaleIndependentUpdate).OnComplete(ChangeAlphaTo0));
        }
        else
        {			
		    HOTween.To(SelfText, 0.4f, new TweenParms().Prop("FontColorTop", new Color(247,207,51,255)/255f).UpdateType(UpdateType.TimeScaleIndependentUpdate));
            HOTween.To(SelfText, 0.4f, new TweenParms().Prop("FontColorBottom", new Color(247,207,51,255)/255f).UpdateType(UpdateType.TimeScaleIndependentUpdate).OnComplete(ChangeAlphaTo0));
        }
    }

    void OnDisable()
    {
        if (IsSprite)
        {
            HOTween.Kill(SelfSprite);
        }
        else
        {
            HOTween.Kill(SelfText);
        }
    }
}
