/// <summary>
/// Mission table (Data/MissionData): the icon of each mission id that LevelData names. Id 11 is
/// the time limit, 14 the one without the halving offer.
/// </summary>
public class MissionData : SingletonBase<MissionData>
{
	private DataTable table = new DataTable("MissionData");

	public string GetMissionIcon(int missionId)
	{
		return table.Get(missionId, "Icon");
	}
}
