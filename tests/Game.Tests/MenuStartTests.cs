using Xunit;

namespace Game.Tests
{
	public class MenuStartTests : SceneTest
	{
		// M1: the menu boots with every box built, the main menu shown with its button groups slid
		// in (and the sign-in box over it on a first start), the start sound, then the menu music.
		[Fact]
		public void MenuBootsWithMainMenu()
		{
			MainInterfaceControl menu = Find<MainInterfaceControl>();
			Assert.True(Shown<MainInterfaceControl>());
			Assert.True(Shown<SignInBox>());
			Assert.NotNull(Find<QuitGameBoxControl>());
			Assert.NotNull(Find<StrengthBoxManage>());
			Assert.Equal(GlobalConst.ShowPos, menu.BottomContentTran.localPosition);
			Assert.Contains(AudioManger.Instance.SoundLog, s => s.StartsWith("StartGame"));
			Assert.Null(AudioManger.Instance.CurMusic);
			Host.Wait(6);
			Assert.Equal("UIBackground", AudioManger.Instance.CurMusic);
		}
	}
}
