using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The hit rule of ObstacleBase.GetItem (MBridge copies it): an obstacle placed just ahead of a
	// runner in the state each branch needs.
	public class ObstacleHitTests : RunTest
	{
		GameObject obstacle;

		public ObstacleHitTests()
		{
			StartRun(guideDone: true);
		}

		void RunIntoObstacle()
		{
			Host.Place("JumpObstacle", 0, 3);
			obstacle = Placed("JumpObstacle");
			Host.Wait(0.4f);
		}

		static GameObject Placed(string prefab)
		{
			return System.Linq.Enumerable.Last(EngineHost.AllObjects, go => GameHost.BaseName(go) == prefab);
		}

		// Enlarged: the obstacle is knocked away, no heart lost.
		[Fact]
		public void EnlargedKnocksAway()
		{
			PlayerController.Instance.Enlarge();
			RunIntoObstacle();
			Assert.Equal(3, GameData.Instance.PlayerHP);
			Assert.True(obstacle.transform.position.z > PlayerController.Instance.transform.position.z + 3);
			Host.Wait(2);
			Assert.False(obstacle.activeSelf);
		}

		// Removing after a hit: the obstacle just vanishes.
		[Fact]
		public void RemovingHidesIt()
		{
			PlayerController.Instance.StartRemoveObstacle();
			RunIntoObstacle();
			Assert.Equal(3, GameData.Instance.PlayerHP);
			Assert.False(obstacle.activeSelf);
		}

		// Invincible: the runner passes through, nothing happens.
		[Fact]
		public void InvinciblePassesThrough()
		{
			GameData.Instance.isInvincible = true;
			RunIntoObstacle();
			Assert.Equal(3, GameData.Instance.PlayerHP);
			Assert.True(obstacle.activeSelf);
		}

		// A stored shield takes the hit: it is used up with its effect, the obstacle is gone.
		[Fact]
		public void ShieldTakesHit()
		{
			PlayerData.Instance.AddItemNum(PlayerData.ItemType.ProtectShield, 1);
			RunIntoObstacle();
			Assert.Equal(3, GameData.Instance.PlayerHP);
			Assert.Equal(0, PlayerData.Instance.GetItemNum(PlayerData.ItemType.ProtectShield));
			Assert.True(PlayerController.Instance.protectShieldCollisionParticle.isPlaying);
			Assert.False(obstacle.activeSelf);
		}

		// Otherwise a heart is lost and the obstacles just ahead are cleared away.
		[Fact]
		public void HitHurtsAndClearsAhead()
		{
			RunIntoObstacle();
			Assert.Equal(2, GameData.Instance.PlayerHP);
			Assert.True(PlayerController.Instance.isReduceHideItem);
			Host.Place("RollObstacle", 0, 8);
			Host.Wait(0.1f);
			Assert.False(Placed("RollObstacle").activeSelf);
		}
	}
}
