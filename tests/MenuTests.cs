using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashLogoFadesInAndOutThenTheMainMenuOpens()
	{
		Play play = new Play("SplashScreen").Do("wait 1");
		Assert.Contains("Logo: Textures/Logo  alpha 0.30", play.Host.Show());
		play.Do("wait 2");
		Assert.Contains("Logo: Textures/Logo  alpha 0.50", play.Host.Show());
		play.Do("wait 2");
		Assert.Contains("Logo: Textures/Logo  alpha 0.1", play.Host.Show());
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		play.Do("wait 1");
		Assert.Contains("scene MainMenu", play.Output.ToString());
	}
}
