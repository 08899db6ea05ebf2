using Xunit;

namespace Game.Tests
{
	public class MenuStartTests : SceneTest
	{
		// M1: the menu boots with the main menu, and the sign-in box over it on a first start.
		[Fact]
		public void MenuBootsWithMainMenu()
		{
			Assert.True(Shown<MainInterfaceControl>());
			Assert.True(Shown<SignInBox>());
		}
	}
}
