// Stand-in for 2D Toolkit's tk2dUIMask: a quad that hides what lies behind it. Build() remakes
// the quad at the current size; BuiltSize is the size it was last built at (what is shown).
using UnityEngine;

public class tk2dUIMask : MonoBehaviour
{
	public Vector2 size = new Vector2(1f, 1f);

	public Vector2 BuiltSize { get; private set; }

	public void Build()
	{
		BuiltSize = size;
	}
}
