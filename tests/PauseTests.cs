/*
 * Checks the in-level pause menu. Escape sets GamePlay.StopGame, shows PauseWindow and
 * BlackScreen, and frees the cursor. Each menu button swaps PauseWindow for a confirm window: its
 * No brings PauseWindow back, and its Yes loads MainMenu, loads Level_1 or quits. Shown counts a
 * window as open when GameObject.Find returns it, which happens only for active objects.
 */
using UnityEngine;
using Xunit;

public class PauseTests
{
	static bool Shown(string window) => GameObject.Find(window) != null;

	[Fact]
	public void EscapePausesAndResumesAndEveryNoGoesBack()
	{
		Play play = new Play("Level_1").Do("tap Escape");
		Assert.True(GamePlay.StopGame);
		Assert.True(Shown("PauseWindow"));
		Assert.True(GameObject.Find("BlackScreen").guiTexture.enabled);
		Assert.True(Screen.showCursor);
		Assert.False(Screen.lockCursor);

		// Each triple holds a menu button, the confirm window it opens and that window's No
		// button. ExitWidow is the object's name as it stands.
		foreach (string[] pair in new[] { new[] { "GoToStagesMenu", "StagesMenuWindow", "ConfirmStagesMenu_No" }, new[] { "GoToMainMenu", "MainMenuWindow", "ConfirmMainMenu_No" }, new[] { "ExitGame", "ExitWidow", "ConfirmExit_No" } })
		{
			play.Do("click " + pair[0]);
			Assert.True(Shown(pair[1]));
			Assert.False(Shown("PauseWindow"));
			play.Do("click " + pair[2]);
			Assert.False(Shown(pair[1]));
			Assert.True(Shown("PauseWindow"));
		}

		// Escape inside a confirm window goes back to PauseWindow rather than resuming. Only the
		// next Escape clears StopGame and removes BlackScreen.
		play.Do("click GoToMainMenu", "tap Escape");
		Assert.True(Shown("PauseWindow"));
		play.Do("tap Escape");
		Assert.False(GamePlay.StopGame);
		Assert.False(Shown("BlackScreen"));
		play.Do("tap Escape", "click ResumeGame");
		Assert.False(GamePlay.StopGame);
		Assert.False(Shown("PauseWindow"));
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void YesOpensTheMainMenuOrTheFirstStageAndTheGameGoesOn()
	{
		Play play = new Play("Level_2").Do("tap Escape", "click GoToMainMenu", "click ConfirmMainMenu_Yes");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(GamePlay.StopGame);
		Assert.Contains("StartGame: Textures/Menu/StartGame  alpha 0.50  inset (1080, 435", play.Host.Show());

		// The new level starts on the rifle it shows, not on the pistol chosen before.
		play = new Play("Level_2").Do("tap Alpha2", "wait 0.6", "tap Escape", "click GoToStagesMenu", "click ConfirmStagesMenu_Yes", "axis Vertical 1", "wait 1");
		Assert.Equal("Level_1", Application.loadedLevelName);
		// Walking for a second reaches about z 4 in PlayerTests, so z > 3 shows the player moves
		// freely after the load. One rifle shot and a reload then read 3/10, not a pistol count.
		Assert.True(GameObject.Find("Player").transform.position.z > 3);
		play.Do("tap Mouse0", "wait 0.5", "tap R", "wait 0.1");
		Assert.Equal("3/10", GameObject.Find("Bullets").guiText.text);
	}

	[Fact]
	public void YesToExitEndsTheGame()
	{
		Play play = new Play("Level_1").Do("tap Escape", "click ExitGame", "click ConfirmExit_Yes");
		Assert.True(play.Host.Quit);
		// Carriage returns are stripped so the check holds for either line ending.
		Assert.EndsWith("quit\n", play.Output.ToString().Replace("\r", ""));
	}
}

public class Level2Tests
{
	[Fact]
	public void Level2PlaysFromItsMessagesThroughTheGateToTheMainMenu()
	{
		Play play = new Play("Level_2").Do("wait 0.1");
		string Message() => GameObject.Find("Text_Message").transform.Find("Text").guiTexture.texture.name;
		Assert.Equal("ShowTexts/Message_7", Message());
		Assert.True(GameObject.Find("Block_1").collider.enabled);
		Assert.False(GameObject.Find("Block_1").renderer.enabled);

		play.Do("axis Vertical 1");
		Assert.True(play.Until(() => Message() == "ShowTexts/Message_8", 5));
		Assert.True(play.Until(() => !GameObject.Find("Gate_1").transform.Find("Fire_Left").particleEmitter.emit, 5));
		Assert.Contains("gate_close", play.Host.Show());
		play.Do("axis Vertical 0");
		Assert.True(play.Until(() => GameObject.Find("GUI_LastScreen").guiTexture.enabled, 3));
		Assert.True(GamePlay.StopGame);
		play.Do("wait 2.9");
		Assert.Equal("Level_2", Application.loadedLevelName);
		play.Do("wait 0.2");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(GamePlay.StopGame);
	}
}
