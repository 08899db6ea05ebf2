/// <summary>
/// The weather WeatherManager shows.
/// </summary>
public enum WeatherType
{
	DaySun,
	DayRain,
	DaySnow,
	Night,
}
