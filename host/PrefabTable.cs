/*
 * Builds placeholder GameObject trees for the host's prefab factory from the text specs in Specs.
 * Build takes a name's spec, or one that Fallback derives from the game's data tables, and applies
 * the root's tokens with Apply. It then turns each child path into concrete paths with Expand,
 * makes those objects with Child and applies their tokens. Finish runs Wire before
 * EngineHost.FillFields, and that order matters: FillFields gives every still-null reference a
 * fresh blank child, and Wire skips any field that already holds an object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The prefab table (EngineHost.PrefabFactory): builds the blank placeholder of each prefab the
// game spawns or loads, as the missing prefab asset would hold it. A spec is ';'-separated:
// the first part lists the root's tokens, each further part is "child/path: tokens" (a segment
// "Name1-3" makes Name1..Name3). Tokens: a component type name; "#Tag"; "trigger" (a trigger
// BoxCollider); "high" (its box raised to roll under); "inactive" (authored switched off); "field=value" (an array field's count, or a value for the field).
public static class PrefabTable
{
	/// <summary>
	/// Prefix of every road item spec, giving the root the Item tag and a trigger BoxCollider ahead
	/// of its component; the trailing space keeps the next token separate once the strings are
	/// joined.
	/// </summary>
	const string Item = "#Item trigger ";

	/// <summary>
	/// Example: "LevelInfoBoxControl TitleSprite=4; AwardGOList1-3/Award0-3/Icon: tk2dSprite" makes
	/// a root with LevelInfoBoxControl and records TitleSprite=4 (a count if that field is an array
	/// or list, else its value). It also makes 3 × 4 = 12 Icon children, each with a tk2dSprite.
	/// </summary>
	static readonly Dictionary<string, string> Specs = new Dictionary<string, string>
	{
		// Menu boxes (BoxPrefabPool): UIBoxType names and the class UIController gets from each.
		["MainInterface"] = "MainInterfaceControl",
		["ModelBox"] = "ModelBox; SelectPart: SelectPart; SelectPart/hpFront/Love1-5: tk2dSprite; UpgradePart: UpgradePart; UpgradePart/hpFront/Love1-5: tk2dSprite",
		["MoneyBox"] = "MoneyBox",
		["SignInBox"] = "SignInBox; ItemContainer/SignInItem7: SignInItem",
		["DuplicateBox"] = "DuplicateBoxManage; finger/Hand: tk2dSprite",
		["SettingBox"] = "SettingBoxControl",
		["QuitGameBox"] = "QuitGameBoxControl",
		["LockWuJinBox"] = "LockWuJinBoxControl",
		["TurnplateBox"] = "TurnplateBoxControl",
		["LevelInfoBox"] = "LevelInfoBoxControl TitleSprite=4; AwardGOList1-3/Award0-3/Icon: tk2dSprite; AwardGOList1-3/Award0-3/Count: tk2dTextMesh",
		["ConversionCenterBox"] = "ConversionCenterControl",
		["AchievementBox"] = "AchievementBox",
		["MeiriAchievementBox"] = "MeiriAchievementBox; AllReceiveObj: BoxCollider",
		["AoteJiazhuBox"] = "AoteJiaZhuBoxControl",
		["ShopBox"] = "ShopManage",
		["SkillBox"] = "SkillBox",
		["ComplainBox"] = "ComplainBox",
		["OneKeyFullLevelBox"] = "OneKeyFullLevelBox",
		["AotemanZaohuan"] = "AotemanZaohuan",
		["StrengthBox"] = "StrengthBoxManage strengthItems=3",
		["KeyConversionBox"] = "KeyConversionControl; KeyInput: tk2dUITextInput; DisableKeyHint: EasyFontTextMesh",
		["ActivityBox"] = "ActivityBox; ItemContainer/ActivityItem1-3: ActivityItem BoxCollider",
		["SignInRewardBox"] = "SignInRewardBox",
		["GiftBox"] = "GiftBox GiftTranArr=4 GiftTypeArr=4 GiftCountArr=4",
		["ShopSureBox"] = "ShopSureBox",
		["BlackBg"] = "BlackBgControl tk2dSprite",
		// Run boxes (UIManager).
		["MissionBox"] = "MissionBox MissionIcon=1",
		["PlayerUI"] = "PlayerUI; MissionState: MissionState; MissionState/TargetTran/Star1-3/Count: tk2dTextMesh; MissionState/TargetTran/Star1-3/Icon: tk2dSprite; PlayerInfo: PlayerInfo; PlayerInfo/hpFront/Love1-5: tk2dSprite; ScoreCount: tk2dTextMesh ScoreCount; ScoreCount/MaxScoreIcon: tk2dSprite inactive; CoinCount: tk2dTextMesh CoinCount; CoinCount/coinMultiText: tk2dTextMesh",
		["GameMoneyBox"] = "GameMoneyBox",
		["PauseBox"] = "PauseBox; UpgradeBtn: BoxCollider; UpgradeBtn/UpgradeText: EasyFontTextMesh; UpdateNote/updateNote: EasyFontTextMesh",
		["ResumeBox"] = "GameResumeBox",
		["GameModelBox"] = "GameModelBox; gameUpgradePart: GameUpgradePart; gameUpgradePart/hpFront/Love1-5: tk2dSprite",
		["GamePayBox"] = "GamePayBox",
		["ProtectShieldBox"] = "ProtectShieldBox",
		["RebornBox"] = "RebornBox",
		["ScoreBox"] = "ScoreBox",
		["ExitGameBox"] = "ExitGameBox",
		// Resources.
		["UIScene/LoadingPage"] = "LoadingPage",
		["UIScene/PlatformSetting"] = "PlatformSetting",
		["UIScene/AchievementItem"] = "NewAchievementItem StarsObj=3; AwardBtn: BoxCollider tk2dSprite; AwardBtn/Text: EasyFontTextMesh; ProgressBarTran: ProgressBar; ProgressBarTran/Mask: tk2dUIMask",
		["UIScene/DuplicateItem"] = "DuplicateItem BoxCollider itemChallenge=3; itemIcon: tk2dSprite; itemStars/Star1-3: tk2dSprite",
		// Rows and cells (ItemPrefabPool).
		["ShopItem"] = "ShopItem BoxCollider",
		["ConversionItem"] = "ConversionItem; TargetIcon: tk2dSprite; TargetIcon/Count: EasyFontTextMesh; ProgressBar: ProgressBar; ProgressBar/Mask: tk2dUIMask; ConverBt: BoxCollider",
		["AoteJiazhuItem"] = "AoteJiazhuItem",
		["SignInItem"] = "SignInItem",
		["RewardItem"] = "RewardItem",
		["SkillItem"] = "SkillItem; BuffFrontStar/Star1-5: tk2dClippedSprite; UpgradeBt: BoxCollider",
		["MeiriAchievementItem"] = "AchievementItem; progressBar: ProgressBar; progressBar/Mask: tk2dUIMask; colliderObj: BoxCollider tk2dSprite",
		// Run effects, tips and markers (ItemPool, StarPool, the tip pool).
		["StarItem"] = "StarItem tk2dSprite",
		["UIMissionIcon"] = "UIMissinAnim tk2dSprite",
		["TargetArrow"] = "ArrowEffect tk2dSprite",
		["DangerArrow"] = "ArrowEffect tk2dSprite",
		["UICoin"] = "CollectEffect tk2dSprite",
		["ItemParticle"] = "ItemParticle",
		["TipItem"] = "TipItemData",
		["TipsChongNeng"] = "TipsChongNeng; chengNeng2: ParticleSystem MeshRenderer",
		["SpecialEventsItem"] = "SpecialEventsItem",
		// Roads (RoadPool).
		["ForestStraightRoad"] = "StraightRoad",
		["DesertStraightRoad"] = "StraightRoad",
		["DToFStraightRoad"] = "StraightRoad",
		["FToDStraightRoad"] = "StraightRoad",
		// Items on the road (ItemPool): the player's checks compare the tag "Item".
		["Coin"] = Item + "Coin Animation itemType=Coin",
		["Jewel"] = Item + "Jewel itemType=Jewel",
		["Magnet"] = Item + "Magnet",
		["MultipleCoin"] = Item + "MultipleCoin",
		["MustKill"] = Item + "MustKill",
		["Aircraft"] = Item + "Aircraft",
		["SpeedUp"] = Item + "SpeedUp",
		["Spring"] = Item + "Spring",
		["ProtectShield"] = Item + "ProtectShield",
		["QuickChang"] = Item + "QuickChang",
		["QuickChangLeave"] = Item + "QuickChang curChangType=Leave",
		["NewAddCoinItem"] = Item + "NewAddCoinItem num=10",
		["NewAddScoreItem"] = Item + "NewAddScoreItem num=100",
		["NewAddEnergyItem"] = Item + "NewAddEnergyItem",
		["NewAddEnlagerItem"] = Item + "NewAddEnlagerItem",
		["NewGuangZhiKuiZengGift"] = Item + "NewGuangZhiKuiZengGift",
		["SpeciaEvents"] = Item + "SpeciaEvents itemType=AwardEvent",
		["SpeciaEventsStrange"] = Item + "SpeciaEvents itemType=StrangeEvent",
		["SpeciaEventsHighDifficult"] = Item + "SpeciaEvents itemType=HighDifficultEvent",
		["SpeciaEventsBoss"] = Item + "SpeciaEvents itemType=BossEvent",
		["SpeciaEventLeave"] = Item + "SpeciaEventLeave",
		["WinItem"] = Item + "WinItem",
		["QianDai"] = Item + "NewAddCoinItem itemType=QianDai num=50",
		["JumpObstacle"] = Item + "CommonObstacle itemType=JumpObstacle; Body: MeshFilter",
		["RollObstacle"] = Item + "high CommonObstacle itemType=RollObstacle; Body: MeshFilter",
		["LittleObstacle"] = Item + "CommonObstacle itemType=LittleObstacle; Body: MeshFilter",
		["DinosaurObstacle"] = Item + "CommonObstacle itemType=DinosaurObstacle; Body: MeshFilter",
		["Knife"] = Item + "Sword itemType=Knife; Trigger: TriggerCheck trigger triggleType=Sword",
		["RollStone"] = Item + "RollObjScr itemType=RollStone; rotateChild: MeshFilter",
		["Stone"] = Item + "Stone; Trigger: StoneTriggle trigger",
		["RockVehicle"] = Item + "RockVehicle; Trigger: TriggerCheck trigger",
	};

	/// <summary>
	/// The game's script assembly, reached through UIController; FindType searches it first, and
	/// Link's single-owner fallback and SerializedFields accept only its types.
	/// </summary>
	static readonly Assembly GameAsm = typeof(UIController).Assembly;
	static readonly Assembly StubAsm = typeof(GameObject).Assembly;

	public static GameObject Build(string name)
	{
		string spec;
		// A null from Fallback means no prefab; EngineHost.GetPrefab caches that null too, so the
		// name is not built again.
		if (!Specs.TryGetValue(name, out spec))
		{
			spec = Fallback(name);
			if (spec == null)
			{
				return null;
			}
		}
		// The build's pay version: GAME_PAY_VERSION (a PayVersionItemType name or number), else 0.
		if (name == "UIScene/PlatformSetting")
		{
			// Appended to the end of the whole spec, so it lands among the root's tokens only
			// because this spec has no ';' part.
			spec += " PayVersionType=" + (Environment.GetEnvironmentVariable("GAME_PAY_VERSION") ?? "0");
		}
		GameObject root = new GameObject(name.Substring(name.LastIndexOf('/') + 1));
		// Holds the children in creation order; Finish fills them in reverse, so a deeper path
		// listed after its parent ("SelectPart", then "SelectPart/hpFront/Love1-5") is filled
		// first. Parents made only as steps of a path are not listed here.
		var made = new List<GameObject>();
		var counts = new Dictionary<string, int>();
		string[] parts = spec.Split(';');
		Apply(root, parts[0], counts);
		for (int i = 1; i < parts.Length; i++)
		{
			int colon = parts[i].IndexOf(':');
			foreach (string path in Expand(parts[i].Substring(0, colon).Trim()))
			{
				// Child reuses an object that an earlier part made, so every part naming the same
				// path adds its tokens to one object.
				GameObject child = Child(root.transform, path).gameObject;
				Apply(child, parts[i].Substring(colon + 1), counts);
				made.Add(child);
			}
		}
		Finish(root, made, counts);
		return root;
	}

	// Scenery groups, item groups and heroes are named from the data tables.
	static string Fallback(string name)
	{
		if (name.StartsWith("ForestGroup_") || name.StartsWith("DesertGroup_"))
		{
			return "Transform";
		}
		// Tries hero ids 101 to 999 in turn, and the first id whose prefab name matches wins. An
		// id with no hero throws KeyNotFoundException, which is swallowed, so a name that is no
		// hero costs 899 lookups before the item-group check.
		for (int id = 101; id < 1000; id++)
		{
			try
			{
				if (ModelData.Instance.GetPrefabName(id) == name)
				{
					return "Animator AnimatorManager; Body: MeshFilter";
				}
			}
			catch (KeyNotFoundException)
			{
				// no hero with that id
			}
		}
		// An item group of the level layout, as long as its roads: the collider at its start lays the
		// next group, the one past its end recycles it. Its items are placed with the host's place command.
		if (name.StartsWith("ItemGroup_"))
		{
			// "ItemGroup_" is 10 characters long, so "ItemGroup_7" reads group 7, and a suffix
			// that is not a number throws FormatException. With 3 road groups, the Leave collider
			// sits at z = 3 × RoadConst.RoadEachLength.
			float length = ItemGroupData.Instance.GetRoadGroups(int.Parse(name.Substring(10))).Length * RoadConst.RoadEachLength;
			return "ItemGroup; Enter: #EnterItemGroupCollider trigger wide; Leave: #LeaveItemGroupCollider trigger wide z=" + length;
		}
		return null;
	}

	// Wires serialized fields to the objects built for them and fills the rest with blanks.
	public static void Finish(GameObject root, List<GameObject> made, Dictionary<string, int> counts)
	{
		Wire(root);
		for (int i = made.Count - 1; i >= 0; i--)
		{
			// The one counts dictionary reaches every filled object, so a count recorded on one
			// object also sizes any same-named array or list field elsewhere in the tree.
			EngineHost.FillFields(made[i], counts);
		}
		EngineHost.FillFields(root, counts);
	}

	public static void Apply(GameObject go, string tokens, Dictionary<string, int> counts)
	{
		// Tokens run left to right, and their order matters. "trigger" reuses a BoxCollider that
		// an earlier token added. "wide" and "high" need one already, because otherwise
		// GetComponent gives null and the write throws. A "field=value" token only sees components
		// added before it, as in "Coin Animation itemType=Coin".
		foreach (string token in tokens.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (token.StartsWith("#"))
			{
				go.tag = token.Substring(1);
			}
			else if (token == "trigger")
			{
				BoxCollider box = go.GetComponent<BoxCollider>() ?? go.AddComponent<BoxCollider>();
				box.isTrigger = true;
			}
			else if (token == "inactive")
			{
				go.SetActive(false);
			}
			else if (token == "wide")
			{
				go.GetComponent<BoxCollider>().size = new Vector3(10, 10, 1);
			}
			else if (token == "high")
			{
				// Above a rolling runner's head, within a standing one's.
				go.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
			}
			else if (token.StartsWith("z="))
			{
				go.transform.localPosition = new Vector3(0, 0, float.Parse(token.Substring(2), System.Globalization.CultureInfo.InvariantCulture));
			}
			else if (token.Contains("="))
			{
				string[] kv = token.Split('=');
				SetField(go, kv[0], kv[1], counts);
			}
			else if (token != "Transform")
			{
				Type type = FindType(token);
				go.AddComponent(type);
				// tk2d sprites and texts draw through a MeshRenderer they require.
				if ((typeof(tk2dBaseSprite).IsAssignableFrom(type) || type == typeof(tk2dTextMesh)) && go.GetComponent<Renderer>() == null)
				{
					// Added only when no Renderer exists yet, so several tk2d components on one
					// object share a single MeshRenderer.
					go.AddComponent<MeshRenderer>();
				}
			}
		}
	}

	/// <summary>
	/// The first component, in attach order, that has the field takes the value. An array or list
	/// field is not set here: the number goes into counts for FillFields to make that many blanks.
	/// An enum takes a member name or a number through Enum.Parse, so the "0" default for
	/// PayVersionType parses. Other types go through Convert.ChangeType, so "num=10" stores 10 in
	/// an int field. If no component has the field, an ArgumentException is thrown.
	/// </summary>
	static void SetField(GameObject go, string field, string value, Dictionary<string, int> counts)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (f == null)
			{
				continue;
			}
			if (f.FieldType.IsArray || typeof(IList).IsAssignableFrom(f.FieldType))
			{
				counts[field] = int.Parse(value);
			}
			else if (f.FieldType.IsEnum)
			{
				f.SetValue(c, Enum.Parse(f.FieldType, value));
			}
			else
			{
				f.SetValue(c, Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
			}
			return;
		}
		throw new ArgumentException("no field " + field + " on " + go.name);
	}

	public static Type FindType(string name)
	{
		// Looks first in the game assembly under the given name, then in the stub assembly, then
		// in the stub assembly with "UnityEngine." prefixed, and last at any stub type whose
		// simple name matches. A game type inside a namespace must therefore be written in full.
		Type t = GameAsm.GetType(name) ?? StubAsm.GetType(name) ?? StubAsm.GetType("UnityEngine." + name)
			?? StubAsm.GetTypes().FirstOrDefault(x => x.Name == name);
		if (t == null)
		{
			throw new ArgumentException("no component type " + name);
		}
		return t;
	}

	// "A1-3/B" -> A1/B, A2/B, A3/B.
	static IEnumerable<string> Expand(string path)
	{
		// Trace for "Love1-5": the last '-' is at index 5 and the digits before it start at index
		// 4, so from = 1 and to = 5, giving Love1 to Love5. Each segment's names multiply with the
		// paths so far, which is how "AwardGOList1-3/Award0-3/Icon" yields 12 paths. A segment
		// with no digits just before a dash stays as it is. A "to" exactly one below "from"
		// empties the result, and anything lower makes Enumerable.Range throw.
		var result = new List<string> { "" };
		foreach (string seg in path.Split('/'))
		{
			var names = new List<string> { seg };
			int dash = seg.LastIndexOf('-');
			int digits = dash;
			while (digits > 0 && char.IsDigit(seg[digits - 1]))
			{
				digits--;
			}
			if (dash > 0 && digits < dash)
			{
				int from = int.Parse(seg.Substring(digits, dash - digits));
				int to = int.Parse(seg.Substring(dash + 1));
				names = Enumerable.Range(from, to - from + 1).Select(n => seg.Substring(0, digits) + n).ToList();
			}
			result = result.SelectMany(r => names.Select(n => r == "" ? n : r + "/" + n)).ToList();
		}
		return result;
	}

	// The child at that path, made (with its parents) if missing.
	public static Transform Child(Transform parent, string path)
	{
		foreach (string seg in path.Split('/'))
		{
			Transform next = parent.Find(seg);
			if (next == null)
			{
				next = new GameObject(seg).transform;
				next.SetParent(parent, false);
			}
			parent = next;
		}
		return parent;
	}

	// What the prefab's inspector links would hold: a null serialized field gets the object of the
	// tree named like the field (nearest first), or the only component of the game's own type it
	// asks for; an array or list field gets the children named field1, field2...
	public static void Wire(GameObject root)
	{
		Transform[] all = root.GetComponentsInChildren<Transform>(true);
		foreach (Transform owner in all)
		{
			foreach (Component c in owner.GetComponents<Component>())
			{
				if (c is Transform)
				{
					continue;
				}
				foreach (FieldInfo f in SerializedFields(c.GetType()))
				{
					// Fields that already hold an object or a non-empty collection are kept. For
					// "StrengthBoxManage strengthItems=3" no children named strengthItems1 and up
					// exist, so Wire leaves that field null. FillFields then makes strengthItems0
					// to strengthItems2, each with a StrengthItem.
					if (f.GetValue(c) as UnityEngine.Object != null || (f.GetValue(c) is ICollection col && col.Count > 0))
					{
						continue;
					}
					object value = Link(f.FieldType, f.Name, owner, all);
					if (value != null)
					{
						f.SetValue(c, value);
					}
				}
			}
		}
	}

	static object Link(Type type, string name, Transform owner, Transform[] all)
	{
		// Only arrays and List<T> count as collections; a field of any other list type is matched
		// as a single object.
		Type elem = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
		if (elem != null)
		{
			if (!typeof(UnityEngine.Object).IsAssignableFrom(elem))
			{
				return null;
			}
			var found = new List<object>();
			// Indices start at 1 and stop at the first gap: with only Star1 and Star3 present, a
			// field named Star gets one entry. The whole tree is searched, so where names repeat
			// (ModelBox has Love1 under both SelectPart and UpgradePart), the first one in the
			// array wins.
			for (int i = 1; ; i++)
			{
				Transform t = all.FirstOrDefault(x => x.name == name + i);
				object v = t == null ? null : As(t, elem);
				if (v == null)
				{
					break;
				}
				found.Add(v);
			}
			if (found.Count == 0)
			{
				return null;
			}
			IList list = type.IsArray ? Array.CreateInstance(elem, found.Count) : (IList)Activator.CreateInstance(type);
			for (int i = 0; i < found.Count; i++)
			{
				if (type.IsArray)
				{
					list[i] = found[i];
				}
				else
				{
					list.Add(found[i]);
				}
			}
			return list;
		}
		if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			return null;
		}
		// Searches the owner's own subtree, owner included, before the rest of the tree. Names are
		// compared ignoring case, and a match must carry the wanted type.
		Transform near = owner.GetComponentsInChildren<Transform>(true).Concat(all)
			.FirstOrDefault(x => string.Equals(x.name, name, StringComparison.OrdinalIgnoreCase) && As(x, type) != null);
		if (near != null)
		{
			return As(near, type);
		}
		// A last resort for game types only: if exactly one object in the tree carries that
		// component, as with PlayerUI's MissionState, it is used. None or several leave the field
		// for FillFields.
		if (type.Assembly == GameAsm)
		{
			var owners = all.Where(x => x.GetComponent(type) != null).ToList();
			if (owners.Count == 1)
			{
				return owners[0].GetComponent(type);
			}
		}
		return null;
	}

	static object As(Transform t, Type type)
	{
		if (type == typeof(GameObject))
		{
			return t.gameObject;
		}
		if (type == typeof(Transform))
		{
			return t;
		}
		Component c = typeof(Component).IsAssignableFrom(type) ? t.GetComponent(type) : null;
		return c != null ? c : null;
	}

	static IEnumerable<FieldInfo> SerializedFields(Type type)
	{
		// Walks up from the component's class and stops at MonoBehaviour or at the first base
		// outside the game assembly, so fields of engine classes are never wired.
		for (Type t = type; t != null && t != typeof(MonoBehaviour) && t.Assembly == GameAsm; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsDefined(typeof(HideInInspector), false))
				{
					yield return f;
				}
			}
		}
	}
}
