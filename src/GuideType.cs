/// <summary>
/// The swipe the new-player guide asks for.
/// </summary>
public enum GuideType
{
	Jump,
	Roll,
	Left,
	Right,
}
