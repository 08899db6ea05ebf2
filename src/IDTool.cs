/// <summary>
/// Reads the parts of the game's ids: a hero id is type * 100 + level (e.g. 305 is type 3 at
/// level 5; level 0 means the hero is not owned).
/// </summary>
public static class IDTool
{
	/// <summary> Hero ids hold the level below this. </summary>
	private const int ModelTypeBase = 100;

	/// <summary> HP worth one heart; ModelData's HP column counts hearts. </summary>
	private const int HPEachStep = 1;

	public static int GetModelType(int modelId)
	{
		return modelId / ModelTypeBase;
	}

	public static int GetModelLevel(int modelId)
	{
		return modelId % ModelTypeBase;
	}

	/// <summary>
	/// The hearts a hero's HP gives: one per whole HP step. This is both the hearts shown and the
	/// hits a run can take.
	/// </summary>
	public static int GetHPStep(int hp)
	{
		return hp / HPEachStep;
	}
}
