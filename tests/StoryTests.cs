/*
 * Plays Level_1's scripted sequence end to end through the fields of the Level_1 component: the
 * Level_Steps counter, blocks whose colliders switch on and off, cutscene cameras and the message
 * texture. CameraName takes the first active object in Engine.Hierarchy() that has a camera, so
 * Until can wait for a change of view. A second test checks the gate light's pulse, the hidden
 * helper renderers and the ten-second lifetime of a spawned effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Level1StoryTests
{
	static Level_1 Level => GameObject.Find("Level").GetComponent<Level_1>();
	static string Message => GameObject.Find("GUI").transform.Find("Text_Message/Text").guiTexture.texture?.name;
	static string CameraName => Engine.Hierarchy().First(g => g.activeInHierarchy && g.camera).name;

	[Fact]
	public void TheLevelPlaysFromTheGateBattleThroughTheDragonToLevel2()
	{
		Play play = new Play("Level_1");
		// One werewolf left its group early, so the soldiers' group takes longer to empty.
		GameObject.Find("Wolf_1_4").transform.parent = Level.EnemiesContainer;
		play.Do("wait 0.1");
		Assert.Equal("ShowTexts/Message_1", Message);
		Assert.Equal(0, Level.SoildersGroups_1.childCount);
		play.Do("axis Vertical 1", "wait 1.6", "axis Vertical 0");
		// Walking for 1.6 seconds reaches step 2 and opens Block_2. The cutscene follows, opening
		// Block_1 and showing Message_2.
		Assert.Equal(2, Level.Level_Steps);
		Assert.False(Level.Block_2.collider.enabled);
		Assert.True(play.Until(() => Level.Cut2_Active, 60));
		Assert.Equal("ShowTexts/Message_2", Message);
		Assert.False(Level.Block_1.collider.enabled);
		play.Do("wait 3");
		Assert.False(Level.Gat_1);

		play.Do("axis Vertical 1", "wait 11", "axis Vertical 0");
		Assert.True(Level.Block_1.collider.enabled);
		Assert.True(play.Until(() => CameraName == "Dragon_Camera", 60));
		Assert.True(Level.Dragon.activeSelf);
		Assert.True(play.Until(() => CameraName == "HeadCamera", 5));
		Assert.Equal("ShowTexts/Message_3", Message);
		Assert.True(GameObject.Find("GUI_DragonHealth").guiTexture.enabled);

		play.Do("hold Mouse0");
		// Firing until Level_Steps reaches 10 ends the fight. The gate camera, the gate_close
		// sound and the return to HeadCamera must then each arrive within the bounds given.
		Assert.True(play.Until(() => Level.Level_Steps == 10, 20));
		play.Do("release Mouse0");
		// The intro ends once, so Message_3 goes five seconds after the fight starts.
		Assert.True(play.Until(() => !GameObject.Find("Text_Message").guiTexture.enabled, 3));
		Assert.False(GameObject.Find("GUI_DragonHealth").guiTexture.enabled);
		Assert.True(play.Until(() => CameraName == "Gate2_Camera", 11));
		Assert.Contains("gate_close", play.Host.Show());
		Assert.True(play.Until(() => CameraName == "HeadCamera", 5));
		Assert.Equal("ShowTexts/Message_4", Message);
		Assert.False(Level.Gat_2);
		Assert.False(Level.Block_3.collider.enabled);
		Assert.False(Level.Cut2_Active);

		play.Do("axis Vertical 1");
		Assert.True(play.Until(() => Message == "ShowTexts/Message_5", 20));
		Assert.True(play.Until(() => Message == "ShowTexts/Message_6", 6));
		Assert.True(play.Until(() => GameObject.Find("GUI_LoadingScreen").guiTexture.enabled, 10));
		Assert.Equal("Textures/Level_2_Splash", GameObject.Find("GUI_LoadingScreen").guiTexture.texture.name);
		play.Do("wait 0.6");
		Assert.Contains("scene Level_2", play.Output.ToString());
	}

	[Fact]
	public void LightsPulseHelpersHideAndEffectsGoAfterTenSeconds()
	{
		Play play = new Play("Level_1");
		Light light = Play.Find<Light>("Gate_Light");
		Assert.False(GameObject.Find("Helpers").transform.GetChild(0).renderer.enabled);
		play.Do("wait 1");
		// The light is at least 5.9 after one second and below 5 after two, so its intensity
		// changes over time.
		Assert.True(light.intensity >= 5.9f);
		play.Do("wait 1");
		Assert.True(light.intensity < 5);

		Object.Instantiate(Resources.Load("Effects/Smoke", typeof(GameObject)), Vector3.zero, Quaternion.identity);
		play.Do("wait 9.9");
		// The effect still exists at 9.9 seconds and is gone by 10.1. Unity's bool conversion of
		// the Find result is false when nothing is found.
		Assert.True(GameObject.Find("Smoke"));
		play.Do("wait 0.2");
		Assert.False(GameObject.Find("Smoke"));
	}
}
