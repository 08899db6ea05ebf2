// Stand-in for 2D Toolkit's tk2dUITextInput: a text field. Text holds what was typed; the host
// sets it to type into the field.
using UnityEngine;

public class tk2dUITextInput : MonoBehaviour
{
	public string Text { get; set; } = "";
}
