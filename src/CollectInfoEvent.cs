using System.Text;
using UnityEngine;

/// <summary>
/// Analytics events (purchases, upgrades, sign-in). No analytics service is linked into this
/// build, so an event is only written to the log.
/// </summary>
public static class CollectInfoEvent
{
	public enum EventType
	{
		Purchase_DoubleCoin_forever,
		Purchase_Gold_,				// + 购买数量
		Purchase_Jewel_,			// + 购买数量
		Purchase_Jewel_package,
		Purchase_Strength,
		Purchase_Strength_Gift,
		Purchase_AoteJiaZu_package,
		OneKeyFullLevel_aoteman,
		Upgrade_aoteman,
		SignIn,
	}

	/// <summary>
	/// Sends an event with its attributes, given as key, value, key, value...
	/// </summary>
	public static void SendEvent(EventType type, params string[] kv)
	{
		Send(type.ToString(), kv);
	}

	/// <summary>
	/// Sends an event whose name ends with the count bought (e.g. Purchase_Gold_5000).
	/// </summary>
	public static void SendEventWithCount(EventType type, string count, params string[] kv)
	{
		Send(type.ToString() + count, kv);
	}

	private static void Send(string eventName, string[] kv)
	{
		StringBuilder text = new StringBuilder("CollectInfoEvent: " + eventName);
		for (int i = 0; i + 1 < kv.Length; i += 2)
		{
			text.Append(" " + kv[i] + "=" + kv[i + 1]);
		}
		Debug.Log(text.ToString());
	}
}
