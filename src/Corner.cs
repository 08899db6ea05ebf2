using UnityEngine;

/// <summary>
/// Corner badge on a button: counts what waits there (e.g. claimable achievements) and shows
/// itself only while the count is above zero.
/// </summary>
public class Corner : MonoBehaviour
{
	private int times;

	/// <summary>
	/// The count; setting it shows or hides the badge.
	/// </summary>
	public int Times
	{
		get
		{
			return times;
		}
		set
		{
			times = value;
			gameObject.SetActive(times > 0);
		}
	}
}
