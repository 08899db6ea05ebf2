// Stand-in for the EasyFont plug-in's EasyFontTextMesh (no font or mesh here): holds the text,
// size, gradient colours, shadow and outline the scripts set, so a run can read what is shown.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";

	public float Size { get; set; } = 16f;

	// Top and bottom colours of the vertical gradient.
	public Color FontColorTop { get; set; } = Color.white;

	public Color FontColorBottom { get; set; } = Color.white;

	public bool EnableShadow { get; set; }

	public Color ShadowColor { get; set; } = Color.black;

	public bool EnableOutline { get; set; }

	public Color OutlineColor { get; set; } = Color.black;
}
