using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using PathologicalGames;
using UnityEngine;

// The engine's part: starts the game as a fresh process would, steps frames, and turns commands
// into the taps, swipes and keys a player gives. Tests drive it in-process.
public class GameHost
{
	// Frames run after a tap, a typed text or the back key, so the reaction (and short slides) shows.
	public int SettleFrames = 25;

	readonly Dictionary<UIBoxBase, int> shownAt = new Dictionary<UIBoxBase, int>();
	int shownSeq;

	public GameHost(string dataDir, bool quiet = false)
	{
		EngineHost.PersistentDataPath = dataDir;
		EngineHost.Quiet = quiet;
		EngineHost.Reset();
		ResetStatics();
		EngineHost.PrefabFactory = PrefabTable.Build;
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.AnimatorStates = AnimatorTable.Build();
	}

	// Every static field of the game's types (and of the generic bases closed over them) back to
	// its default, then the static initialisers run again: what a new process would see.
	static void ResetStatics()
	{
		Assembly game = typeof(UIController).Assembly;
		var types = new HashSet<Type>();
		foreach (Type t in game.GetTypes())
		{
			for (Type b = t; b != null; b = b.BaseType)
			{
				if (b == t || (b.IsGenericType && b.GetGenericArguments().Any(a => a.Assembly == game)))
				{
					types.Add(b);
				}
			}
		}
		types.RemoveWhere(t => t.ContainsGenericParameters);
		foreach (Type t in types)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsLiteral && !f.IsInitOnly)
				{
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
			}
		}
		foreach (Type t in types.Where(t => t.TypeInitializer != null))
		{
			// Reflection's Invoke skips a type initializer that already ran; a direct call reruns it.
			var rerun = new DynamicMethod("cctor", null, System.Type.EmptyTypes, t.Module, true);
			ILGenerator il = rerun.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)rerun.CreateDelegate(typeof(Action)))();
		}
	}

	public string Boot()
	{
		EngineHost.LoadScene("UIScene");
		// UIController builds a box a frame, then the loading page shows the first box.
		Step(60);
		return "scene " + EngineHost.CurrentScene;
	}

	public void Step(int frames)
	{
		for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
		{
			EngineHost.Step();
			TrackBoxes();
		}
	}

	// Remembers the order in which boxes became visible, so taps go to the topmost one.
	void TrackBoxes()
	{
		var active = new HashSet<UIBoxBase>(Boxes());
		foreach (UIBoxBase box in shownAt.Keys.Where(b => !active.Contains(b)).ToList())
		{
			shownAt.Remove(box);
		}
		foreach (UIBoxBase box in active.Where(b => !shownAt.ContainsKey(b)))
		{
			shownAt[box] = ++shownSeq;
		}
	}

	static IEnumerable<UIBoxBase> Boxes()
	{
		return EngineHost.AllObjects.Where(go => go != null && go.activeInHierarchy)
			.SelectMany(go => go.GetComponents<UIBoxBase>());
	}

	// Runs one command line and returns what it prints.
	public string Run(string line)
	{
		string[] a = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#"))
		{
			return "";
		}
		int errors = EngineHost.Errors.Count;
		string result = Dispatch(line, a);
		// What the game threw (or a message nobody received) while the command ran.
		for (int i = errors; i < EngineHost.Errors.Count; i++)
		{
			result += "\nengine: " + EngineHost.Errors[i];
		}
		return result;
	}

	string Dispatch(string line, string[] a)
	{
		try
		{
			switch (a[0])
			{
				case "boot": return Boot();
				case "tap": return Tap(a[1], a[2]);
				case "type": return Type(a[1], a.Length > 2 ? a[2] : "");
				case "swipe": return Swipe(a[1]);
				case "back": return Back();
				case "background": return Background();
				case "wait": return Wait(float.Parse(a[1], CultureInfo.InvariantCulture));
				case "place":
					string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					return Place(p[1], p.Length > 2 ? int.Parse(p[2]) : 0, p.Length > 3 ? float.Parse(p[3], CultureInfo.InvariantCulture) : 10f);
				case "show": return Show();
				case "slide": return Slide(a[1], float.Parse(a[2], CultureInfo.InvariantCulture));
				case "quit": return Quit();
				default: return "unknown command: " + a[0];
			}
		}
		catch (Exception e)
		{
			return "error: " + e.GetType().Name + ": " + e.Message;
		}
	}

	// The object's name as the prefab gave it (pools and Instantiate add "(Clone)" and a number).
	public static string BaseName(GameObject go)
	{
		return Regex.Replace(go.name, @"\(Clone\)\d*$", "");
	}

	// The active object with that name ("Parent/Child" allowed; "Name#2" is the second of that
	// name, in creation order), preferring the most recently shown box.
	public GameObject Find(string path)
	{
		int nth = 1;
		int hash = path.LastIndexOf('#');
		if (hash > 0)
		{
			nth = int.Parse(path.Substring(hash + 1));
			path = path.Substring(0, hash);
		}
		string[] segs = path.Split('/');
		var found = new List<KeyValuePair<int, GameObject>>();
		foreach (GameObject go in EngineHost.AllObjects)
		{
			if (go != null && go.activeInHierarchy && Matches(go.transform, segs))
			{
				UIBoxBase box = go.GetComponentInParent<UIBoxBase>();
				found.Add(new KeyValuePair<int, GameObject>(box != null && shownAt.ContainsKey(box) ? shownAt[box] : 0, go));
			}
		}
		if (found.Count == 0)
		{
			return null;
		}
		int top = found.Max(f => f.Key);
		var best = found.Where(f => f.Key == top).Select(f => f.Value).ToList();
		return nth <= best.Count ? (hash > 0 ? best[nth - 1] : best[best.Count - 1]) : null;
	}

	static bool Matches(Transform t, string[] segs)
	{
		for (int i = segs.Length - 1; i >= 0; i--, t = t.parent)
		{
			if (t == null || BaseName(t.gameObject) != segs[i])
			{
				return false;
			}
		}
		return true;
	}

	GameObject Need(string path)
	{
		GameObject go = Find(path);
		if (go == null)
		{
			throw new ArgumentException("no active object named " + path);
		}
		return go;
	}

	// What a tk2d button does: SendMessage its handler to the target object.
	public string Tap(string objectName, string handler)
	{
		GameObject go = Need(objectName);
		// A tk2d button whose collider is switched off takes no touch (e.g. a locked level row).
		Collider button = go.GetComponent<Collider>();
		if (button != null && !button.enabled)
		{
			return "not tappable: " + objectName;
		}
		// The button sends its handler to its target: itself, or the row or box it sits in.
		Transform target = go.transform;
		while (target.parent != null && !Handles(target.gameObject, handler))
		{
			target = target.parent;
		}
		(Handles(target.gameObject, handler) ? target.gameObject : go).SendMessage(handler);
		Step(SettleFrames);
		return "tapped " + objectName + " " + handler;
	}

	static bool Handles(GameObject go, string handler)
	{
		return go.GetComponents<MonoBehaviour>().Any(c =>
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				if (t.GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null)
				{
					return true;
				}
			}
			return false;
		});
	}

	public string Type(string objectName, string text)
	{
		tk2dUITextInput input = Need(objectName).GetComponentInChildren<tk2dUITextInput>();
		input.Text = text;
		Step(SettleFrames);
		return "typed into " + objectName;
	}

	// A finger's up or down swipe drifts a little sideways (the guide reads an exactly vertical one as Left).
	static readonly Vector3 Drift = new Vector3(0.03f, 0, 0);

	public string Swipe(string direction)
	{
		Vector3 centre = new Vector3(480, 320, 0);
		Vector3 delta = direction == "left" ? Vector3.left : direction == "right" ? Vector3.right
			: direction == "up" ? Vector3.up + Drift : direction == "down" ? Vector3.down + Drift : throw new ArgumentException("swipe left|right|up|down");
		// A box's slide area is a tk2d button sending SlideOnDown at the touch and SlideOnUp at the release.
		Component slideBox = Boxes().Where(b => b.GetType().GetMethod("SlideOnDown", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
			.OrderByDescending(b => shownAt.TryGetValue(b, out int n) ? n : 0).FirstOrDefault();
		// The new-player guide's overlay is such an area too, over everything while it shows.
		if (NewPlayerGuide.Instance != null && NewPlayerGuide.Instance.GuideObj.activeInHierarchy)
		{
			slideBox = NewPlayerGuide.Instance;
		}
		EngineHost.SetMouse(centre, true);
		slideBox?.SendMessage("SlideOnDown");
		Step(1);
		EngineHost.SetMouse(centre + delta * 100, true);
		Step(1);
		EngineHost.SetMouse(centre + delta * 200, false);
		slideBox?.SendMessage("SlideOnUp");
		Step(1);
		return "swiped " + direction;
	}

	public string Back()
	{
		EngineHost.PressKey(KeyCode.Escape);
		Step(SettleFrames);
		return "back";
	}

	// The player leaves the game for the home screen and comes back.
	public string Background()
	{
		EngineHost.SendApplicationPause(true);
		EngineHost.SendApplicationPause(false);
		Step(SettleFrames);
		return "back from the background";
	}

	// A player closing the app: it goes to the background first, then ends.
	public string Quit()
	{
		EngineHost.SendApplicationPause(true);
		EngineHost.QuitRequested = true;
		return "quit";
	}

	// Each slider's button sends its box these handlers, with "Down" and "Up" added, as the prefab wires them.
	static readonly Dictionary<string, string> SliderHandlers = new Dictionary<string, string>
	{
		["MusicValueBar"] = "MusicVolumeBt",
		["SoundValueBar"] = "SoundVolumeBt",
	};

	// A finger holds the slider, drags it to the value for a few frames, and lets go.
	public string Slide(string objectName, float value)
	{
		GameObject go = Need(objectName);
		Component box = go.GetComponentInParent<UIBoxBase>();
		box.SendMessage(SliderHandlers[objectName] + "Down");
		go.GetComponentInChildren<tk2dUIScrollbar>().Value = value;
		Step(5);
		box.SendMessage(SliderHandlers[objectName] + "Up");
		Step(SettleFrames);
		return "slid " + objectName + " to " + value.ToString(CultureInfo.InvariantCulture);
	}

	public string Wait(float seconds)
	{
		int frames = Mathf.CeilToInt(seconds / EngineHost.FrameTime);
		Step(frames);
		return "waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s";
	}

	// Puts a pooled prefab on the road ahead of the runner, in lane -1, 0 or 1.
	public string Place(string prefab, int lane, float ahead)
	{
		Vector3 at = PlayerController.Instance.transform.position;
		string pool = prefab.EndsWith("Road") || prefab.Contains("Group_") ? "RoadPool" : "ItemPool";
		Transform item = PoolManager.Pools[pool].Spawn(prefab);
		item.position = new Vector3(lane * LaneWidth, 0, at.z + ahead);
		// Set up as CreateItemGroupManage sets up the items of a group it lays.
		foreach (ItemBase part in item.GetComponentsInChildren<ItemBase>())
		{
			part.Init();
		}
		return "placed " + item.name + " at " + item.position;
	}

	// Metres between lanes (the runner's lanes sit at -LaneWidth, 0, +LaneWidth).
	public static float LaneWidth = 2.5f;

	// What the player would see.
	public string Show()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene " + EngineHost.CurrentScene);
		foreach (UIBoxBase box in Boxes().OrderBy(b => shownAt.TryGetValue(b, out int n) ? n : 0))
		{
			sb.AppendLine("box " + BaseName(box.gameObject) + " (" + box.GetType().Name + ")");
			foreach (Transform t in box.GetComponentsInChildren<Transform>(false))
			{
				string text = t.GetComponent<tk2dTextMesh>()?.text ?? t.GetComponent<EasyFontTextMesh>()?.text;
				string sprite = t.GetComponent<tk2dBaseSprite>()?.CurrentSpriteName;
				if (!string.IsNullOrEmpty(text))
				{
					sb.AppendLine("  " + BaseName(t.gameObject) + ": \"" + text.Replace("\n", "\\n") + "\"");
				}
				if (!string.IsNullOrEmpty(sprite))
				{
					sb.AppendLine("  " + BaseName(t.gameObject) + ": [" + sprite + "]");
				}
			}
		}
		PlayerData data = PlayerData.Instance;
		sb.AppendLine("coins " + data.GetItemNum(PlayerData.ItemType.Coin) + ", jewels " + data.GetItemNum(PlayerData.ItemType.Jewel)
			+ ", strength " + data.GetStrength());
		sb.AppendLine("volume music " + AudioManger.Instance.MusicVolume.ToString(CultureInfo.InvariantCulture) + ", sound " + AudioManger.Instance.SoundVolume.ToString(CultureInfo.InvariantCulture));
		if (AudioManger.Instance.CurMusic != null)
		{
			sb.AppendLine("music " + AudioManger.Instance.CurMusic);
		}
		if (EngineHost.LastOpenedUrl != null)
		{
			sb.AppendLine("opened " + EngineHost.LastOpenedUrl);
		}
		if (EngineHost.CurrentScene == "GameScene" && GameData.Instance != null)
		{
			GameData g = GameData.Instance;
			sb.AppendLine("run: distance " + (int)g.RunDistance + ", score " + (int)g.ScoreCount + ", HP " + g.PlayerHP + ", state " + g.CurPlayerState + ", x " + PlayerController.Instance.transform.position.x.ToString("0.#", CultureInfo.InvariantCulture)
				+ (g.IsDead ? ", dead" : "") + (g.IsPause ? ", paused" : ""));
		}
		return sb.ToString().TrimEnd();
	}
}
