using System;

/// <summary>
/// Reward table (Data/RewardData) for the sign-in rewards: name, icon and PlayerData.ItemType name.
/// </summary>
public class RewardData : SingletonBase<RewardData>
{
	private DataTable table = new DataTable("RewardData");

	public string GetName(int rewardId)
	{
		return table.Get(rewardId, "Name");
	}

	public string GetIconName(int rewardId)
	{
		return table.Get(rewardId, "IconName");
	}

	public PlayerData.ItemType GetItemType(int rewardId)
	{
		return (PlayerData.ItemType)Enum.Parse(typeof(PlayerData.ItemType), table.Get(rewardId, "ItemType"));
	}
}
