/*
 * Drives weather visuals through a brightness value written to a set of materials and four
 * particle systems, at most one of which this class starts per change. Awake begins at DaySun with
 * brightness 5 and starts a cycle. After 5 s, and every 25 s until the game ends, that cycle moves
 * DaySun to DayRain to DaySnow and back, or holds DaySun in the Desert scene. ChangeToWeather sets
 * any weather at once. Particles always change through ChangeParticle, which stops all systems,
 * waits 4 s and plays the one for curWeather.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class WeatherManager : MonoBehaviour
{
    public static WeatherManager Instance;

    public Material[] changeMaterials;
    public ParticleSystem guangQuanParticle;
    public ParticleSystem rainParticle;
    public ParticleSystem snowParticle;
    public ParticleSystem nightParticle;

    private WeatherType curWeather;
    private WeatherType nextWeather;

    void Awake()
    {
        Instance = this;
        curWeather = WeatherType.DaySun;
        nextWeather = WeatherType.DaySun;
        StartCoroutine(ChangeWeatherUpdate());
        // The cycle never sets brightness, so this value stays until ChangeToWeather runs.
        ChangeMaterialsValue(5);
    }

    public void ChangeToWeather(WeatherType type)
    {
        curWeather = type;
        switch(type)
        {
            case WeatherType.DaySun:
            case WeatherType.DayRain:
            case WeatherType.DaySnow:
                ChangeMaterialsValue(5);
                break;
            case WeatherType.Night:
                ChangeMaterialsValue(2);
                break;
        }
        // Brightness changes at once, but the new particles appear only after ChangeParticle's 4 s
        // wait.
        StartCoroutine(ChangeParticle());
    }

    public void Close()
    {
        guangQuanParticle.Stop();
        rainParticle.Stop();
        snowParticle.Stop();
        nightParticle.Stop();
    }

    /// <summary>
    /// 改变后的材质亮度说明
    /// 通常是5，
    /// 晚上是2
    /// </summary>
    void ChangeMaterialsValue(float brightness)
    {
        for(int i = 0; i < changeMaterials.Length; i++)
        {
            changeMaterials[i].SetFloat("_Brightness", brightness);
        }
    }

    IEnumerator ChangeParticle()
    {
        Close();
        yield return new WaitForSeconds(4);

        // curWeather is read after the wait, so a change made during those 4 s picks the particle
        // played.
        switch (curWeather)
        {
            case WeatherType.DaySun:
                guangQuanParticle.Play();
                break;
            case WeatherType.DayRain:
                rainParticle.Play();
                break;
            case WeatherType.DaySnow:
                snowParticle.Play();
                break;
            case WeatherType.Night:
                nightParticle.Play();
                break;
        }
    }

    IEnumerator ChangeWeatherUpdate()
    {
        yield return new WaitForSeconds(5);
        // With the 5 s start delay, changes happen at about 30 s, 55 s, 80 s and so on.
        while (!GameData.Instance.IsGameEnd)
        {
            yield return new WaitForSeconds(25);
            // Night is never left by this cycle; only ChangeToWeather replaces it.
            if (curWeather != WeatherType.Night)
            {
                if (curWeather == WeatherType.DaySun)
                    curWeather = WeatherType.DayRain;
                else if (curWeather == WeatherType.DayRain)
                    curWeather = WeatherType.DaySnow;
                else if (curWeather == WeatherType.DaySnow)
                    curWeather = WeatherType.DaySun;

                // The desert override runs after advancing, so the sun particle is stopped and
                // replayed 4 s later on every tick.
                if(GameData.Instance.curSceneType == SceneType.Desert)
                {
                    curWeather = WeatherType.DaySun;
                }
                StartCoroutine(ChangeParticle());
            }
        }
    }
}
