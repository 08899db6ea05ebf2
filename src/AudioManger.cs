using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds and music in both scenes. It lives on its own object, made when first
/// used and kept across scenes: one AudioSource for music and one per sound channel (the id the
/// callers pass: 101 is the UI channel, a hero's voice uses the hero's model id). No audio asset
/// is here, so each clip is a silent one named after the sound; what plays is kept readable.
/// </summary>
public class AudioManger : MonoBehaviour
{
	#region 音效和音乐名
	public enum SoundName
	{
		AotemanSayOne,
		AotemanSayTwo,
		AotemanSayThree,
		AotemanSayFour,
		AotemanSayFive,
		ButtonClick,
		CloseClick,
		CashMachine,
		CountDown,
		StartGame,
		Show,
		GetCoin,
		GetJifen,
		GetPower,
		Magnet,
		Fly,
		SpeedUp,
		Sword,
		FallDown,
		HitBig,
		WinCheer
	}

	public enum MusicName
	{
		UIBackground,
		GameBackground,
		BattleHigh
	}

	public enum SoundGroupName
	{
		Sound
	}
	#endregion

	//默认音效通道(不带通道号的调用)
	const int DefaultChannel = 0;
	//循环方式各用一个通道,从这里起
	const int LoopChannelBase = 1000;
	//记录的最近音效数
	const int SoundLogMax = 20;

	private static AudioManger instance;

	public static AudioManger Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject go = new GameObject("AudioManger");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<AudioManger>();
			}
			return instance;
		}
	}

	private AudioSource musicSource;
	private Dictionary<int, AudioSource> soundSources = new Dictionary<int, AudioSource>();
	private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
	private float musicVolume;
	private float soundVolume;

	/// <summary>
	/// The music playing (or paused), null when none.
	/// </summary>
	public string CurMusic;
	/// <summary>
	/// The latest sounds played, oldest first, as "name@channel".
	/// </summary>
	public List<string> SoundLog = new List<string>();

	void Awake()
	{
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.loop = true;
		musicVolume = SingletonBase<PlayerData>.Instance.GetMusicVolume();
		soundVolume = SingletonBase<PlayerData>.Instance.GetSoundVolume();
		musicSource.volume = musicVolume;
	}

	#region 音量
	public float MusicVolume
	{
		get
		{
			return musicVolume;
		}
		set
		{
			musicVolume = value;
			musicSource.volume = value;
			SingletonBase<PlayerData>.Instance.SetMusicVolume(value);
		}
	}

	public float SoundVolume
	{
		get
		{
			return soundVolume;
		}
		set
		{
			soundVolume = value;
			SingletonBase<PlayerData>.Instance.SetSoundVolume(value);
			foreach (AudioSource source in soundSources.Values)
			{
				source.volume = value;
			}
		}
	}
	#endregion

	#region 音效
	public void PlaySound(SoundName name)
	{
		PlaySound(name, DefaultChannel, 0f);
	}

	public void PlaySound(SoundName name, int id)
	{
		PlaySound(name, id, 0f);
	}

	public void PlaySound(SoundName name, SoundGroupName group)
	{
		// The general sound group is the default channel.
		PlaySound(name, DefaultChannel, 0f);
	}

	/// <summary>
	/// Plays once on the channel of that loop style, apart from the others.
	/// </summary>
	public void PlaySound(SoundName name, GlobalConst.LoopStyle loop, float delay)
	{
		PlaySound(name, LoopChannelBase + (int)loop, delay);
	}

	/// <summary>
	/// Plays the sound on channel id after delay seconds, replacing what that channel played.
	/// </summary>
	public void PlaySound(SoundName name, int id, float delay)
	{
		AudioSource source = GetSoundSource(id);
		source.Stop();
		source.clip = GetClip(name.ToString());
		source.PlayDelayed(delay);
		SoundLog.Add(name + "@" + id);
		if (SoundLog.Count > SoundLogMax)
		{
			SoundLog.RemoveAt(0);
		}
	}

	/// <summary>
	/// Stops channel id if that sound is the one on it.
	/// </summary>
	public void StopSound(SoundName name, int id)
	{
		AudioSource source;
		if (soundSources.TryGetValue(id, out source) && source.clip != null && source.clip.name == name.ToString())
		{
			source.Stop();
		}
	}

	public void PauseSound()
	{
		foreach (AudioSource source in soundSources.Values)
		{
			source.Pause();
		}
	}

	public void UnPauseSound()
	{
		foreach (AudioSource source in soundSources.Values)
		{
			source.UnPause();
		}
	}
	#endregion

	#region 音乐
	/// <summary>
	/// Loops the music; the same music already playing carries on.
	/// </summary>
	public void PlayMusic(MusicName name)
	{
		if (CurMusic == name.ToString() && musicSource.isPlaying)
		{
			return;
		}
		musicSource.Stop();
		musicSource.clip = GetClip(name.ToString());
		musicSource.Play();
		CurMusic = name.ToString();
	}

	public void PauseMusic()
	{
		musicSource.Pause();
	}

	public void UnPauseMusic()
	{
		musicSource.UnPause();
	}
	#endregion

	AudioSource GetSoundSource(int id)
	{
		AudioSource source;
		if (!soundSources.TryGetValue(id, out source))
		{
			source = gameObject.AddComponent<AudioSource>();
			source.volume = soundVolume;
			soundSources.Add(id, source);
		}
		return source;
	}

	/// <summary>
	/// A one-second silent clip named after the sound, made once.
	/// </summary>
	AudioClip GetClip(string clipName)
	{
		AudioClip clip;
		if (!clips.TryGetValue(clipName, out clip))
		{
			clip = AudioClip.Create(clipName, 44100, 1, 44100, false);
			clips.Add(clipName, clip);
		}
		return clip;
	}
}
