// The host's part: the game's scenes and Resources, as code, in their plainest working form.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Stores each scene's builder under its name for Engine.LoadScene to run later, then builds
	/// the Resources assets at once; it must follow Engine.Reset, which clears both tables.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["SplashScreen"] = SplashScreenScene;
		Engine.Scenes["MainMenu"] = MainMenuScene;
		Engine.Scenes["TheStory"] = TheStoryScene;
		Engine.Scenes["Level_1"] = Level_1Scene;
		Engine.Scenes["Level_2"] = Level_2Scene;
		RegisterResources();
	}

	/// <summary>
	/// The parent is set before localPosition, so the position is relative to it:
	/// Make("ShootPointer", head, 0, 0, 0.5f) sits 0.5 ahead of head; with no parent the object is
	/// a root.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// A new clip on every call, never shared; the length defaults to 0.5 s.
	/// </summary>
	static AudioClip Sound(string name, float length = 0.5f) => new AudioClip { name = name, length = length };

	/// <summary>
	/// Any texture path gives a texture: one not yet in Engine.Assets is created and stored, so two
	/// calls with one path return the same texture.
	/// </summary>
	static Texture2D Art(string name) => (Texture2D)Resources.Load(name, typeof(Texture2D));

	static GUITexture Picture(GameObject g, string texture, Rect inset, bool enabled = true)
	{
		GUITexture t = g.AddComponent<GUITexture>();
		// A null path leaves the picture without a texture, as the death message starts.
		t.texture = texture == null ? null : Art(texture);
		t.pixelInset = inset;
		t.enabled = enabled;
		return t;
	}

	static void SplashScreenScene()
	{
		Make("Main Camera").AddComponent<Camera>();
		GameObject logo = Make("Logo", null, 0.5f, 0.5f);
		Picture(logo, "Textures/Logo", new Rect(0, 0, 1280, 720));
		logo.AddComponent<SplashScreen>();
	}

	static void MainMenuScene()
	{
		Make("Main Camera").AddComponent<Camera>();
		GameObject background = Make("Background_Items");
		Picture(background, "Textures/Menu/Background", new Rect(0, 0, 1280, 720));
		// The black strip and the window are handed to Menu_Arrangement below.
		GUITexture black = Picture(Make("Background_black"), "Textures/Menu/Black", new Rect(0, 0, 200, 720));
		GUITexture window = Picture(Make("GUIWindow"), "Textures/Menu/Window", new Rect(0, 0, 800, 720));
		// StartGame opens no window, so its Window is null.
		GUITexture start = MenuButton("StartGame", 0, window, null);
		GUITexture controller = MenuButton("Controller", 0, window, "Textures/Menu/Controller_Window");
		MenuButton("Refernces", 135, window, "Textures/Menu/Refernces_Window");
		GUITexture about = MenuButton("About", 0, window, "Textures/Menu/About_Window");
		// The background and the window get a MainMenu_Items too, all sharing one GUIWindow.
		foreach (GameObject closes in new[] { background, window.gameObject })
			closes.AddComponent<MainMenu_Items>().GUIWindow = window;

		Menu_Arrangement arrangement = Make("Menu").AddComponent<Menu_Arrangement>();
		arrangement.Start_Game = start;
		arrangement.Controller_Game = controller;
		arrangement.About_Game = about;
		arrangement.Background_black = black;
		arrangement.GUUI_Window = window;

		GameObject hint = Make("MouseHint");
		Picture(hint, "Textures/Mouse/Main", new Rect(20, 20, 64, 64));
		MouseButtonsIcon icon = hint.AddComponent<MouseButtonsIcon>();
		icon.ButtonName = "left";
		icon.MainMouse = Art("Textures/Mouse/Main");
		icon.MainMouse_Left = Art("Textures/Mouse/Left");
		icon.MainMouse_Middle = Art("Textures/Mouse/Middle");
		icon.MainMouse_Right = Art("Textures/Mouse/Right");
	}

	// A menu button 200 by 50 at the right edge (Menu_Arrangement places all but Refernces, set
	// here), reacting to the pointer with ButtonsEffects.
	static GUITexture MenuButton(string name, float y, GUITexture window, string windowTexture)
	{
		GameObject g = Make(name);
		// Textures come from the name: About uses Textures/Menu/About, About_Over and About_Down.
		GUITexture button = Picture(g, "Textures/Menu/" + name, new Rect(1080, y, 200, 50));
		MainMenu_Items item = g.AddComponent<MainMenu_Items>();
		item.GUIWindow = window;
		item.Window = windowTexture == null ? null : Art(windowTexture);
		g.AddComponent<AudioSource>();
		ButtonsEffects effects = g.AddComponent<ButtonsEffects>();
		effects.ChangeColors.Change = true;
		// The tint is 0.7 on red, green and blue.
		effects.ChangeColors.R = effects.ChangeColors.G = effects.ChangeColors.B = 0.7f;
		effects.ScaleButton.Scale = true;
		effects.ScaleButton.MaxScale = 1.2f;
		effects.ScaleButton.ScaledValue = 0.05f;
		effects.ButtonPosition.ChangePosition = true;
		effects.ButtonPosition.Y = 0.01f;
		effects.ButtonSounds.ButtonEnterSound = Sound("ButtonEnter");
		effects.ButtonSounds.ButtonDownSound = Sound("ButtonDown");
		effects.ButtonTextures.ButtonEnterTexture = Art("Textures/Menu/" + name + "_Over");
		effects.ButtonTextures.ButtonDownTexture = Art("Textures/Menu/" + name + "_Down");
		// Release shows the Over texture again and leaving shows the plain one.
		effects.ButtonTextures.ButtonUpTexture = Art("Textures/Menu/" + name + "_Over");
		effects.ButtonTextures.ButtonExitTexture = Art("Textures/Menu/" + name);
		return button;
	}

	static void TheStoryScene()
	{
		Make("Main Camera").AddComponent<Camera>();
		GameObject story = Make("Story");
		// Starts on the first story picture; Fade_Out gets all seven.
		Picture(story, "Textures/Story/1", new Rect(0, 0, 1280, 720));
		Fade_Out fade = story.AddComponent<Fade_Out>();
		fade.Story_1 = Art("Textures/Story/1");
		fade.Story_2 = Art("Textures/Story/2");
		fade.Story_3 = Art("Textures/Story/3");
		fade.Story_4 = Art("Textures/Story/4");
		fade.Story_5 = Art("Textures/Story/5");
		fade.Story_6 = Art("Textures/Story/6");
		fade.Story_7 = Art("Textures/Story/7");
	}
}
