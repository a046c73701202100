/*
 * Drives the splash, main menu and story scenes through Play, which takes step strings such as
 * "wait 1", "click About" or "tap Mouse0". The tests then check GUITexture textures, insets and
 * colors, the text from Host.Show() and the scene log in Output. Each test builds its own Play.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLogoFadesInAndOutThenTheMainMenuOpens()
	{
		Play play = new Play("SplashScreen").Do("wait 1");
		// Assert.Contains matches a prefix of the printed number, so "alpha 0.3" also accepts 0.33
		// after one second. The alpha reaches 0.50 by three seconds and falls to about 0.1 by
		// five.
		Assert.Contains("Logo: Textures/Logo  alpha 0.3", play.Host.Show());
		play.Do("wait 2");
		Assert.Contains("Logo: Textures/Logo  alpha 0.50", play.Host.Show());
		play.Do("wait 2");
		Assert.Contains("Logo: Textures/Logo  alpha 0.1", play.Host.Show());
		// Five seconds in, SplashScreen is still the loaded level, and MainMenu is logged only
		// after the sixth second.
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		play.Do("wait 1");
		Assert.Contains("scene MainMenu", play.Output.ToString());
	}
}

public class MainMenuTests
{
	static GUITexture Texture(string name) => Play.Find<GUITexture>(name);

	[Fact]
	public void ButtonsArePlacedAtTheRightEdgeAndTheInfoWindowOpensAndCloses()
	{
		Play play = new Play("MainMenu");
		// Every button is 200 wide at x 1080, so its right edge is 1280, the same edge as the
		// black strip (1055 + 225). The buttons sit 100 apart in y, with StartGame highest at 435,
		// and the hidden info window fills the 1045 pixels left of the strip.
		Assert.Equal(new Rect(1080, 335, 200, 50), Texture("Controller").pixelInset);
		Assert.Equal(new Rect(1080, 435, 200, 50), Texture("StartGame").pixelInset);
		Assert.Equal(new Rect(1080, 235, 200, 50), Texture("About").pixelInset);
		Assert.Equal(new Rect(1055, 0, 225, 720), Texture("Background_black").pixelInset);
		Assert.Equal(new Rect(0, 0, 1045, 720), Texture("GUIWindow").pixelInset);
		Assert.False(Texture("GUIWindow").enabled);

		play.Do("click Refernces");
		Assert.True(Texture("GUIWindow").enabled);
		Assert.Equal("Textures/Menu/Refernces_Window", Texture("GUIWindow").texture.name);
		play.Do("click GUIWindow");
		Assert.False(Texture("GUIWindow").enabled);
		// Clicking About twice toggles the window off again, and Background_Items closes the
		// window that Controller opened.
		play.Do("click About", "click About");
		Assert.False(Texture("GUIWindow").enabled);
		play.Do("click Controller", "click Background_Items");
		Assert.False(Texture("GUIWindow").enabled);

		play.Do("click StartGame");
		Assert.Equal("TheStory", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsReactToHoverPressReleaseAndLeave()
	{
		Play play = new Play("MainMenu").Do("hover About", "wait 0.06");
		GUITexture about = Texture("About");
		Assert.Equal("Textures/Menu/About_Over", about.texture.name);
		Assert.Equal(0.7f, about.color.r);
		Assert.True(about.transform.localScale.x > 1.1f);
		Assert.Contains("sounds: ButtonEnter", play.Host.Show());

		play.Host.Run("click About");
		Assert.Equal("Textures/Menu/About_Over", about.texture.name);
		Assert.Equal(0.5f, about.color.r);
		Assert.Equal(0f, about.transform.position.y, 4);
		Assert.Contains("ButtonDown", play.Host.Show());

		play.Do("leave About");
		Assert.Equal("Textures/Menu/About", about.texture.name);
		Assert.Equal(1f, about.transform.localScale.x);
	}

	[Fact]
	public void TheMouseHintBlinks()
	{
		Play play = new Play("MainMenu");
		GUITexture hint = Texture("MouseHint");
		string first = hint.texture.name;
		play.Do("wait 0.2");
		Assert.NotEqual(first, hint.texture.name);
		play.Do("wait 0.2");
		Assert.Equal(first, hint.texture.name);
	}
}

public class StoryTests
{
	[Fact]
	public void SevenPicturesFadeAndAClickMovesOnThenLevel1Opens()
	{
		Play play = new Play("TheStory");
		GUITexture story = Play.Find<GUITexture>("Story");
		Assert.InRange(story.color.a, 0f, 0.05f);
		play.Do("wait 0.5");
		Assert.InRange(story.color.a, 0.1f, 0.49f);
		// The first picture is still showing after its fade, and 1.5 seconds after the click the
		// second one is shown. The loop below repeats the same wait, click, wait rhythm for
		// pictures 2 to 7, after which Level_1 is logged.
		play.Do("wait 1", "tap Mouse0", "wait 1.5");
		Assert.Equal("Textures/Story/2", story.texture.name);
		for (int picture = 2; picture <= 7; picture++) play.Do("wait 1.5", "tap Mouse0", "wait 1.5");
		Assert.Contains("scene Level_1", play.Output.ToString());
	}
}
