/// <summary>
/// The picture quality: high quality plays the elastic box slides, the flying-coin and charge
/// effects and the mission-star animations; low quality uses plainer slides and nearer fog.
/// </summary>
public static class QualitySetting
{
	public static bool IsHighQuality = true;
}
