// Stand-in for 2D Toolkit's tk2dBaseSprite (the sprite collections and meshes are not here):
// holds the sprite name, colour and scale the scripts set, so a run can read what a sprite shows.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	// Sprite tint; white like a fresh tk2d sprite.
	public Color color { get; set; } = Color.white;

	public Vector3 scale { get; set; } = Vector3.one;

	// The name last given to SetSprite (null until then: the prefab's sprite is not known here).
	public string CurrentSpriteName { get; private set; }

	// Switches to the named sprite of the collection. No collection is loaded here, so every
	// name is taken.
	public bool SetSprite(string spriteName)
	{
		CurrentSpriteName = spriteName;
		return true;
	}
}
