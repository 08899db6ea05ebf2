/// <summary>
/// The sales channel of the build (PlatformSetting.ChannelType). 0, the default, is an ordinary
/// app channel, where the back key asks before quitting.
/// </summary>
public enum ChannelItemType
{
	H5 = 1,	// 网页版：返回键直接保存退出
}
