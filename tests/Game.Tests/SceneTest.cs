using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One engine, one game: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// Starts the game in its own save folder and boots the menu scene, as a player starting it.
	public abstract class SceneTest : IDisposable
	{
		protected readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		protected GameHost Host;

		protected SceneTest()
		{
			Boot();
		}

		// A new process on the same saves.
		protected void Boot()
		{
			// The same draws every run, so a test's random picks (daily set, groups) repeat.
			UnityEngine.Random.InitState(1);
			Host = new GameHost(SaveDir, true);
			Host.Boot();
		}

		// The live component of that type, active or not.
		protected static T Find<T>() where T : Component
		{
			return EngineHost.AllObjects.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		protected static bool Shown<T>() where T : Component
		{
			T c = Find<T>();
			return c != null && c.gameObject.activeInHierarchy;
		}

		public void Dispose()
		{
			PayBuild.PayBuildPayManage.Instance.SetTestAnswer(null);
			if (Directory.Exists(SaveDir))
			{
				Directory.Delete(SaveDir, true);
			}
		}
	}
}
