/// <summary>
/// Activity hub table (Data/ActivityData): 1 redeem code, 2 prize wheel, 3 achievements.
/// </summary>
public class ActivityData : SingletonBase<ActivityData>
{
	private DataTable table = new DataTable("ActivityData");

	public string GetIconName(int id)
	{
		return table.Get(id, "IconName");
	}

	public string GetTitle(int id)
	{
		return table.Get(id, "Title");
	}

	public string GetDesc(int id)
	{
		return table.Get(id, "Desc");
	}
}
