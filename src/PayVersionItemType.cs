/// <summary>
/// The pay version of the build (PlatformSetting.PayVersionType). 0, the default, is the ordinary
/// paid build; DuplicateBoxManage offers the power gift only there.
/// </summary>
public enum PayVersionItemType
{
	ShenHe = 1,	// 审核版
}
