/*
 * Bends curved materials by writing offset to their _QOffset and brightness to _Brightness. Start
 * resets offset to (-6, -5), writes it once and gives the materials ordered render queues; with
 * changInPlayMode set, it calls ChangeDir after 10 seconds and then every 20 seconds. Each
 * ChangeDir picks a direction and sets isChange. Update then adds a fixed step to offset each
 * frame until CheckChange finds that direction's bound passed.
 */
using UnityEngine;

public class SettingMaterial : MonoBehaviour {
    public Vector4 offset;
	public Material[] curveMaterials;

    private Vector4 changeDetal;
    public bool isChange;

	// 用来观察
    public bool changInPlayMode = false;
    public int count;
    public float brightness = 5f;

    private Vector4[] lowQualityArray = new Vector4[]{new Vector4(-30f,-3f),new Vector4(30f,-3f)};
    void Start()
    {
        offset = new Vector4(-6,-5, 0,0);
        changeDetal = Vector4.zero;
        count = 0;

        ChangeMaterials();
        SetMaterialsrenderQueue();

        if(changInPlayMode)
        {
			// InvokeRepeating反复调用ChangeDir方法。10秒后调用，每隔20秒调用。
            InvokeRepeating("ChangeDir", 10f, 20f); 
        }
    }

    /// <summary>
    /// 设置曲线材质RenderQueue（队列）
    /// </summary>
	void SetMaterialsrenderQueue()
	{
		for(int i = 0; i < curveMaterials.Length; i ++)
		{
			Material curveMaterial = curveMaterials[i];
			if (curveMaterial == null)
			{
				continue;
			}

			// Queues follow array order, so index 0 gets 2000 and index 2 gets 2002; a null entry
			// is skipped but keeps its number.
			curveMaterial.renderQueue = 2000 + i;
		}
	}

	/// <summary>
	/// 改变方向
	/// </summary>
    void ChangeDir()
    {
        // count starts at 0, so the first call turns right, and the cycle runs right, up, down,
        // left.
        count ++;
        if(count>3)
        {
            count = 0;
        }
        switch(count)
        {
            case 0:
                TurnLeft();
                break;
            case 1:
                TurnRight();
                break;
            case 2:
                TurnUp();
                break;
            case 3:
                TurnDown();
                break;
            default :
                break;
        }
    }
    void ChangeMaterials()
    {
		// 遍历曲线材质
		for(int i = 0; i < curveMaterials.Length; i ++)
		{
			Material curveMaterial = curveMaterials[i];
			if (curveMaterial == null)
			{
				continue;
			}

			curveMaterial.SetVector("_QOffset", offset);
			curveMaterial.SetFloat("_Brightness", brightness);
		}
    }

    void Update()
    {
        // Pause and win only hold the drift; isChange stays set, so the drift goes on afterwards.
        if(!isChange || GameData.Instance.IsPause || GameData.Instance.isWin)
        {
            return;
        }
        offset += changeDetal;
        ChangeMaterials();
        CheckChange();
    }

    // 检查改变
    void CheckChange()
    {
        // From the start offset (-6, -5) the cycle moves x from -6 past 15, then y from -5 past 0,
        // then y down below -10, then x down below -15.
        switch(count)
        {
            case 0:
                if(offset.x < -15f)
                {
                    isChange = false;
                }
                break;
            case 1:
                if(offset.x > 15f)
                {
                    isChange = false;
                }
                break;
            case 2:
                if(offset.y > 0f)
                {
                    isChange = false;
                }
                break;
            case 3:
                if(offset.y < -10f)
                {
                    isChange = false;
                }
                break;
            default :
                break;
        }
    }
    void TurnLeft()
    {
        // The step is read from Time.smoothDeltaTime once, at the turn, and reused every frame
        // until the bound is passed.
        changeDetal.x = -Time.smoothDeltaTime;
        changeDetal.y = 0;
        isChange = true;
    }
    void TurnRight()
    {
        changeDetal.x = Time.smoothDeltaTime;
        changeDetal.y = 0;
        isChange = true;
    }
    void TurnUp()
    {
        changeDetal.y = Time.smoothDeltaTime;
        changeDetal.x = 0;
        isChange = true;
    }
    void TurnDown()
    {
        changeDetal.y = -Time.smoothDeltaTime;
        changeDetal.x = 0;
        isChange = true;
    }
}
