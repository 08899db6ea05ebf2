// Stand-in for 2D Toolkit's tk2dTextMesh (no font or mesh here): holds the text shown.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text { get; set; } = "";
}
