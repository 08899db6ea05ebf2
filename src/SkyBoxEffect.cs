using DG.Tweening;
using UnityEngine;

/// <summary>
/// The sky behind the road: the transformation zone turns it dark and leaving the zone turns it
/// light again, fading the sky material's colour.
/// </summary>
public class SkyBoxEffect : MonoBehaviour
{
	public static SkyBoxEffect Instance;

	/// <summary> 天空 </summary>
	public Renderer skyRenderer;

	public Color lightColor = Color.white;
	public Color darkColor = new Color(0.25f, 0.25f, 0.45f, 1f);
	/// <summary> 渐变时长 </summary>
	public float changeTime = 1f;

	private Material skyMaterial;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		skyMaterial = skyRenderer.material;
		skyMaterial.color = lightColor;
	}

	public void ChangeToDark()
	{
		ChangeColor(darkColor);
	}

	public void ChangeToLight()
	{
		ChangeColor(lightColor);
	}

	void ChangeColor(Color color)
	{
		// A change during a running fade continues from the colour shown.
		DOTween.Kill("SkyBoxEffect");
		DOTween.To(() => skyMaterial.color, x => skyMaterial.color = x, color, changeTime).SetId("SkyBoxEffect");
	}
}
