// Stand-in for 2D Toolkit's tk2dClippedSprite: a sprite cut to a rectangle given in fractions of
// the sprite (0..1). ClipRect and the clip corners are two views of the same rectangle.
using UnityEngine;

public class tk2dClippedSprite : tk2dBaseSprite
{
	Vector2 clipBottomLeft = new Vector2(0f, 0f);

	public Vector2 clipTopRight { get; set; } = new Vector2(1f, 1f);

	public Rect ClipRect
	{
		get { return new Rect(clipBottomLeft.x, clipBottomLeft.y, clipTopRight.x - clipBottomLeft.x, clipTopRight.y - clipBottomLeft.y); }
		set
		{
			clipBottomLeft = new Vector2(value.x, value.y);
			clipTopRight = new Vector2(value.x + value.width, value.y + value.height);
		}
	}
}
