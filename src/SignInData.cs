/// <summary>
/// Sign-in table (Data/SignInData), days 1 to 7: the RewardData ids and counts of each day. Day 7
/// has three rewards; the third gives way to hero 701 while it is not owned.
/// </summary>
public class SignInData : SingletonBase<SignInData>
{
	private DataTable table = new DataTable("SignInData");

	public int[] GetRewardIdArr(int day)
	{
		return table.GetIntList(day, "RewardIds");
	}

	public int[] GetRewardCountArr(int day)
	{
		return table.GetIntList(day, "RewardCounts");
	}
}
