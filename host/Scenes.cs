using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

// The two scenes' root objects as the scene assets would hold them (EngineHost.SceneBuilder).
// Each root is built inactive, wired and filled like a prefab, then activated in order.
public static class Scenes
{
	// The runner's trigger children: name, size, centre (metres; the runner looks along +z).
	static readonly (string name, Vector3 size, Vector3 center)[] Checks =
	{
		("ItemGroupCheck", new Vector3(1, 2, 1), new Vector3(0, 1, 0)),
		("RoadTypeCheck", new Vector3(1, 2, 1), new Vector3(0, 1, 0)),
		("MagnetCheck", new Vector3(10, 6, 16), new Vector3(0, 1, 6)),
		("MustKillCheck", new Vector3(8, 6, 12), new Vector3(0, 1, 8)),
		("EnlargeCheck", new Vector3(8, 6, 4), new Vector3(0, 1, 1)),
		("ReduceHideItem", new Vector3(8, 6, 20), new Vector3(0, 1, 12)),
		("ItemAnimationCheck", new Vector3(8, 6, 2), new Vector3(0, 1, 30)),
		("ItemTypeCheck", new Vector3(8, 6, 1), new Vector3(0, 1, -2)),
		// An obstacle meets it 6.5 m ahead: a jump or a roll made at the hint clears it.
		("NewPlayerGuideCheck", new Vector3(8, 6, 2), new Vector3(0, 1, 5)),
		("MissionPromptCheck", new Vector3(8, 6, 2), new Vector3(0, 1, 40)),
	};

	public static void Build(string scene)
	{
		var roots = new List<GameObject>();
		roots.Add(Root("PublicSceneObject", "PublicSceneObject"));
		roots.Add(Root("UICamera", "#UICamera Camera tk2dUICamera EventLayerController"));
		roots.Add(Root("DialogCamera", "Camera tk2dUICamera"));
		roots.Add(Root("DialogCamera2", "Camera tk2dUICamera"));
		string[] pools;
		if (scene == "UIScene")
		{
			pools = new[] { "BoxPrefabPool", "ItemPrefabPool", "ModelPool", "ItemPool", "StarPool" };
			roots.Add(Root("UIController", "UIController"));
		}
		else
		{
			pools = new[] { "BoxPrefabPool", "ItemPrefabPool", "ModelPool", "ItemPool", "StarPool", "RoadPool", "TipPool" };
			roots.Add(Root("MainCamera", "#MainCamera Camera CameraFollow CameraController"));
			foreach (string manager in new[] { "GameData", "MissionCheckManager", "CreateRoadManage", "CreateItemGroupManage",
				"AchievementCheckManage", "TipPoolManager", "CollectEffectManager", "MissionPromptCheckManager", "StarPoolManager",
				"NewPlayerGuide", "HitScreenEffect", "HurtEffect", "WeatherManager", "SkyBoxEffect" })
			{
				roots.Add(Root(manager, manager));
			}
			// The guide's overlay is built hidden; NewPlayerGuide shows it when a guide step starts.
			roots.Find(r => r.name == "NewPlayerGuide").GetComponent<NewPlayerGuide>().GuideObj.SetActive(false);
			roots.Add(Runner());
			roots.Add(Root("UIManager", "UIManager"));
			roots.Add(Root("GameController", "GameController"));
		}
		foreach (string pool in pools)
		{
			PoolManager.Pools.Create(pool);
		}
		foreach (GameObject go in roots)
		{
			go.SetActive(true);
		}
	}

	static GameObject Root(string name, string tokens, List<GameObject> made = null)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		var counts = new Dictionary<string, int>();
		PrefabTable.Apply(go, tokens, counts);
		if (made == null)
		{
			PrefabTable.Finish(go, new List<GameObject>(), counts);
		}
		return go;
	}

	// The runner: PlayerController with its animator, and a trigger child per check.
	static GameObject Runner()
	{
		var made = new List<GameObject>();
		GameObject go = Root("Player", "#Player PlayerController Animator AnimatorManager CharacterController", made);
		foreach (var check in Checks)
		{
			GameObject child = PrefabTable.Child(go.transform, check.name).gameObject;
			child.AddComponent(PrefabTable.FindType(check.name));
			BoxCollider box = child.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = check.size;
			box.center = check.center;
			made.Add(child);
		}
		PrefabTable.Finish(go, made, new Dictionary<string, int>());
		// The runner's controller calls back into AnimatorManager on state changes.
		go.GetComponent<Animator>().AddBehaviour(ScriptableObject.CreateInstance<AnimatorStateCallBack>());
		return go;
	}
}
