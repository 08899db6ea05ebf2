/*
 * Shows a floating "+N" tip for power, score or gold. It enables only the matching label, sizes
 * and places that label by the amount, sets the tip at the given local position, floats it up
 * after half a second and returns it to the tip pool. Show stores the values that the ShowEffect
 * coroutine reads, and power tips also play a charge particle.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class TipItemData : MonoBehaviour 
{	
	public EasyFontTextMesh coinTipsText;
	public EasyFontTextMesh energyTipsText;
	public EasyFontTextMesh scoreTipsText;
	
	public EasyFontTextMesh coinNumText;
	public EasyFontTextMesh energyNumText;
	public EasyFontTextMesh scoreNumText;
    public ParticleSystem chongNeng1;
	TipType tipType;
	
	int tipNumber;

	Vector3 upPos;
	Transform targetTran;
	Vector3 textPos=Vector3.zero;

	public void Show(TipType type,int number,Vector3 pos)
	{
		tipType=type;
		tipNumber=number;
        textPos=pos;
		gameObject.SetActive(true);
        // The coroutine is started by its method name as a string, so renaming ShowEffect breaks
        // this call.
        StartCoroutine("ShowEffect");
	}
	
	IEnumerator ShowEffect()
	{
		switch(tipType)
		{
		case TipType.Power:
			coinTipsText.gameObject.SetActive(false);
			energyTipsText.gameObject.SetActive(true);
			targetTran=energyTipsText.transform;
			scoreTipsText.gameObject.SetActive(false);
			energyNumText.text="+"+tipNumber;
            PlayParticle();
			break;
		case TipType.Score:
			coinTipsText.gameObject.SetActive(false);
			energyTipsText.gameObject.SetActive(false);
			scoreTipsText.gameObject.SetActive(true);
			targetTran=scoreTipsText.transform;
			scoreNumText.text="+"+tipNumber;
			break;
        case TipType.Golden:
			coinTipsText.gameObject.SetActive(true);
            targetTran=coinTipsText.transform;
			energyTipsText.gameObject.SetActive(false);
			scoreTipsText.gameObject.SetActive(false);
			coinNumText.text="+"+tipNumber;
			break;
		}
		// Larger amounts get a bigger label and a higher float. An amount of 120 gives scale 1.4
		// and a rise of 100, 60 gives 1.2 and 70, and 10 gives 1 and 50. Bigger labels also start
		// further to the right.
		if(tipNumber>=100)
		{
			targetTran.localScale=Vector3.one*1.4f;
			targetTran.localPosition=new Vector3(-110,-155,0);
			upPos=new Vector3(0,100,0);
		}
		else if(tipNumber>=50)
		{
			targetTran.localScale=Vector3.one*1.2f;
			targetTran.localPosition=new Vector3(-120,-155,0);
			upPos=new Vector3(0,70,0);
		}
		else
		{
			targetTran.localScale=Vector3.one;
			targetTran.localPosition=new Vector3(-125,-155,0);
			upPos=new Vector3(0,50,0);
		}
        transform.localPosition=textPos;
		yield return new WaitForSeconds(0.5f);
		
		//向上飘移动画
        HOTween.To(transform,0.5f,new TweenParms().Prop("localPosition",textPos+upPos).Ease(EaseType.EaseOutCubic));
        // This waits for the 0.5 s tween to finish, so the tip is recycled at its raised position.
        yield return new WaitForSeconds(0.5f);

        //回收
        TipPoolManager.Instance.Recycle(transform);
	}

    /*增加能量时，调用的名字中带1的单次脉冲粒子动画*/
    private void PlayParticle()
    {
        // The local particle is optional, and the pooled blue charge particle is spawned in either
        // case.
        if (chongNeng1!=null)
        {
            chongNeng1.transform.localPosition = new Vector3(40, 0, 0);
            chongNeng1.gameObject.SetActive(true);
            chongNeng1.Play();
        }

        TipPoolManager.Instance.SpawnChongNeng(TipPoolManager.CNParticleType.Blue);
    }
}
