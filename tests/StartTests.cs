using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : HostTest
{
	[Fact]
	public void BootMenuAndPlayHandOverToTheHunt()
	{
		var menu = Scenes.BootToMenu(l => { l.IceAgeGame = true; l.AndroidVersion = true; });
		Assert.True(Scenes.RunUntilPlayShows(menu));
		menu.PlayClicked();
		var game = menu.GameScript;
		Assert.True(Engine.RunUntil(() => !menu.MenuScreen && !game.InMenu, 500));
		Assert.Equal("TutorialScene", Application.LoadedLevels.Last());
	}
}
