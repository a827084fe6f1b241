/*
 * Checks the title scene: the global keys for full screen, resolution, reset and quit; the stats
 * each bear button sets; the controls screen and score link; and a mouse click on a bear.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	[Fact]
	public void GlobalKeysQuitResetAndSetTheScreen()
	{
		Game.Start();
		Run("3 F1");
		Assert.True(Screen.fullScreen);
		Run("1 F2");
		Assert.Equal((800, 600, false), (Screen.width, Screen.height, Screen.fullScreen));
		Run("1 F3");
		Assert.Equal((1024, 768), (Screen.width, Screen.height));
		Run("click Red (Attack)", "1", "1 F8", "1");
		Assert.Equal("scnTitle", Engine.SceneName);
		// After F8 resets to the title, exactly one _Control object exists.
		Assert.Equal(1, Count("_Control"));
		Run("1 Escape");
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("Red (Attack)", 1, 500, 750, 6, 1.5f)]
	[InlineData("Blue (Speed)", 2, 500, 500, 9, 1f)]
	[InlineData("Yellow (Endurance)", 3, 750, 500, 6, 1f)]
	public void ChosenBearSetsItsStatsAndLoadsTheCutScene(string button, int color, int life, int ammo, int speed, float attack)
	{
		Game.Start();
		Run("5", "click " + button, "1");
		// The expected values match the title's bear buttons. Red, for example, gives 500 life,
		// 750 ammo, speed 6 and attack 1.5.
		Assert.Equal((color, life, life, ammo, ammo, speed, attack, 1),
			(GlobalStatic.blumecolor, GlobalStatic.playerlife, GlobalStatic.playerlifemax, GlobalStatic.playerammo,
			GlobalStatic.playerammomax, GlobalStatic.playerspeed, GlobalStatic.blumeattack, GlobalStatic.playmode));
		Assert.Equal("scnDebug1", Engine.SceneName);
	}

	[Fact]
	public void ControlsScreenOpensAndClosesAndOnlineScoresOpensItsUrl()
	{
		Game.Start();
		Run("click View Controls");
		Assert.Contains("<Exit Controls>", GUI.screen);
		// Buttons appear in GUI.screen wrapped in angle brackets, so the bear buttons are hidden
		// while the controls show.
		Assert.DoesNotContain("<Red (Attack)>", GUI.screen);
		Run("click Exit Controls", "click Online Scores");
		Assert.Contains("<Red (Attack)>", GUI.screen);
		Assert.Contains("OpenURL http://arcade.example/?sp=scores/blumebear", Out.ToString());
	}

	[Fact]
	public void ClickedBearStoresItsValue()
	{
		Game.Start();
		// The mouse command sends OnMouseDown to YellowBear, which stores its value 3.
		Run("1", "mouse YellowBear");
		Assert.Equal(3, GlobalStatic.mouseClick);
	}
}
