// The host's part: the Level_2 scene and the pause menu of both levels.
using UnityEngine;

public static partial class Scenes
{
	// The pause menu: the manager is the parent of its windows, each window of its buttons.
	static void PauseMenu()
	{
		GameObject menu = Make("GamePlayMenu");
		GamePlayMenuManager manager = menu.AddComponent<GamePlayMenuManager>();
		manager.PauseWindow = MenuWindow(menu, "PauseWindow", "ResumeGame", "GoToStagesMenu", "GoToMainMenu", "ExitGame");
		manager.StagesMenuWindow = MenuWindow(menu, "StagesMenuWindow", "ConfirmStagesMenu_Yes", "ConfirmStagesMenu_No");
		manager.MainMenuWindow = MenuWindow(menu, "MainMenuWindow", "ConfirmMainMenu_Yes", "ConfirmMainMenu_No");
		manager.ExitWidow = MenuWindow(menu, "ExitWidow", "ConfirmExit_Yes", "ConfirmExit_No");
		// The game has no stage list: the stages' Yes opens its first stage.
		manager.StagesMenuWindow.Find("ConfirmStagesMenu_Yes").GetComponent<GamePlayButtonsFunction>().GoToLevelName = "Level_1";
		manager.MainMenuWindow.Find("ConfirmMainMenu_Yes").GetComponent<GamePlayButtonsFunction>().GoToLevelName = "MainMenu";

		GameObject music = Make("MusicOnOff", manager.PauseWindow);
		manager.MusicOnOff = Picture(music, "Textures/Pause/Music_On", new Rect(600, 200, 80, 40));
		ButtonsEffects toggle = music.AddComponent<ButtonsEffects>();
		toggle.ButtonTextures.ButtonUpTexture = Art("Textures/Pause/Music_On");
		toggle.ButtonTextures.ButtonDownTexture = Art("Textures/Pause/Music_Off");
		toggle.ButtonTextures.AllowDown = true;

		GameObject black = Make("BlackScreen");
		manager.BlackScreen = Picture(black, "Textures/Pause/Black", new Rect(0, 0, 100, 100));
		black.SetActive(false);
		GameObject cursor = Make("MouseCursorImage");
		Picture(cursor, "Textures/Pause/Cursor", new Rect(630, 350, 20, 20), false);
		manager.MouseCursorImage = cursor.transform;
	}

	static Transform MenuWindow(GameObject menu, string name, params string[] buttons)
	{
		GameObject window = Make(name, menu.transform);
		Picture(window, "Textures/Pause/" + name, new Rect(440, 160, 400, 400));
		for (int i = 0; i < buttons.Length; i++)
		{
			GameObject button = Make(buttons[i], window.transform);
			Picture(button, "Textures/Pause/" + buttons[i], new Rect(540, 460 - 60 * i, 200, 50));
			button.AddComponent<GamePlayButtonsFunction>();
		}
		window.SetActive(false);
		return window.transform;
	}

	// Level_2: Message_7 at the start, Message_8 near the pointer (z 20), the gate (z 40) opens
	// within 15 of it, the last screen, then the main menu.
	static void Level_2Scene()
	{
		Box("Ground", null, V(0, -3, 35), V(40, 6, 90));
		Transform player = Player(V(0, 1, 0));
		MessagePanel();
		Picture(Make("GUI_LastScreen"), "Textures/Last_Screen", new Rect(0, 0, 1280, 720), false);
		PauseMenu();

		GameObject level = Make("Level");
		level.AddComponent<AudioSource>();
		Level_2 story = level.AddComponent<Level_2>();
		story.MainPlayer = player;
		story.Gat_1 = Gate("Gate_1", 40);
		story.Block_1 = Box("Block_1", null, V(0, -1, -5), V(40, 10, 0.5f)).transform;
		story.Pointer = Marker("Pointer", V(0, 1, 20)).transform;
		story.Sound_Gate_Close = Sound("gate_close", 2);
	}
}
