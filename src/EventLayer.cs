/// <summary>
/// Which layer of boxes may take touches (EventLayerController sets the cameras' masks).
/// </summary>
public enum EventLayer
{
	Nothing,
	EveryThing,
	UI,
	Dialog,
	SecondDialog,
	ThirdDialog,
	FourthDialog,
}
