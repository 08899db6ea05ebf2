using UnityEngine;

namespace Game.Tests
{
	// A test that plays in the run scene, reached from the menu as a player does (M8).
	public abstract class RunTest : SceneTest
	{
		// Main menu → hero box → XunBao → level row → level info → start; then waits until the
		// runner is off. Level rows count from 1, as shown. guideDone: the saves are those of a
		// player past the new-player guide (the first run is the guide, R12).
		protected void StartRun(int level = 1, bool guideDone = false)
		{
			if (guideDone)
			{
				PlayerData.Instance.SetNewPlayerToFalse();
			}
			Host.Tap("MainInterface", "StartGameOnClick");
			Host.Tap("ModelBox", "XunBaoOnClick");
			Host.Tap("DuplicateItem#" + level, "OnClick");
			Host.Tap("LevelInfoBox", "StartGameBtOnClick");
			for (int i = 0; i < 500 && !(EngineHost.CurrentScene == "GameScene" && GameData.Instance != null && GameData.Instance.isStartRun); i++)
			{
				Host.Step(1);
			}
		}
	}
}
