using UnityEngine;

/// <summary>
/// The build's platform switches (prefab "UIScene/PlatformSetting", made once on the first scene
/// and kept across scenes): pay version, channel, which settings buttons show, the service phone,
/// and the channel's more-games, about and exit actions.
/// </summary>
public class PlatformSetting : MonoBehaviour
{
	public static PlatformSetting Instance;

	//计费版本(ShenHe为审核版)
	public PayVersionItemType PayVersionType;
	//渠道
	public ChannelItemType ChannelType;
	//设置界面是否显示更多游戏
	public bool ShowMoreGame = true;
	//设置界面是否显示关于
	public bool ShowAboutInfo = true;
	//客服电话
	public string TelephoneNumber = "400-000-0000";
	//更多游戏页面
	public string MoreGameUrl = "http://www.example.com/moregame";
	//关于页面
	public string AboutInfoUrl = "http://www.example.com/about";

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Leaving for the background saves the player's data, in either scene, as a closed app
	/// gets no other chance.
	/// </summary>
	void OnApplicationPause(bool isPause)
	{
		if (isPause)
		{
			SingletonBase<PlayerData>.Instance.SaveData();
		}
	}

	public void OnMoreGame()
	{
		Application.OpenURL(MoreGameUrl);
	}

	public void OnAboutInfo()
	{
		Application.OpenURL(AboutInfoUrl);
	}

	/// <summary>
	/// Saves the player's data and quits.
	/// </summary>
	public void OnExitGame()
	{
		SingletonBase<PlayerData>.Instance.SaveData();
		Application.Quit();
	}
}
