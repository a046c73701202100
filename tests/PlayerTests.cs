/*
 * Exercises the player in Level_1. It covers walking, running, crouching and jumping through
 * Player_Movments, looking through MouseLook, health and death through GetDamage messages, and
 * knockback through Explosion_effect. Results are read from the Player transform, its
 * CharacterController and animations, and the health text under GUI_Player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
	static GameObject Player => GameObject.Find("Player");
	static string Hud(string name) => GameObject.Find("GUI_Player").transform.Find(name).guiText.text;
	[Fact]
	public void WalksRunsCrouchesJumpsAndLooks()
	{
		Play play = new Play("Level_1").Do("axis Vertical 1", "wait 1");
		// Walking covers about 4 units in the first second and running about 6 more in the next,
		// ending near z 10. The third argument of Assert.Equal is the number of decimal places
		// compared.
		Assert.Equal(4, Player.transform.position.z, 0);
		play.Do("hold LeftShift", "wait 1", "release LeftShift", "axis Vertical 0");
		Assert.Equal(10, Player.transform.position.z, 0);
		Assert.Contains("run_steps", play.Host.Show());

		CharacterController controller = Player.GetComponent<CharacterController>();
		play.Do("hold LeftControl", "wait 0.1");
		Assert.Equal(1.3f, controller.height);
		Assert.True(Player.transform.Find("ControllerPlayer").animation.IsPlaying("crouch_stand"));
		play.Do("release LeftControl", "wait 0.5");
		Assert.Equal(2, controller.height);

		play.Do("tap Space");
		Assert.True(Player.transform.position.y > 1.05f);
		play.Do("wait 1");
		Assert.Equal(1, Player.transform.position.y, 1);
		// Jumping out of a crouch, then crouching again, ends on the ground.
		play.Do("hold LeftControl", "wait 0.5", "tap Space", "wait 1", "release LeftControl", "wait 0.5", "hold LeftControl", "wait 0.5", "release LeftControl", "wait 1");
		Assert.Equal(1, Player.transform.position.y, 1);

		play.Do("axis Mouse X 1", "wait 0.1", "axis Mouse X 0", "axis Mouse Y 1", "wait 0.1", "axis Mouse Y 0");
		// A tenth of a second at full Mouse X turns the body to 50 degrees. The same on Mouse Y
		// sets rotationY to 60, and the Spine1 bone bends by the same 60.
		Assert.Equal(50, Player.transform.rotation.eulerAngles.y, 0);
		Assert.Equal(60, Player.transform.Find("RotationController").GetComponent<MouseLook>().rotationY);
		Transform model = Player.transform.Find("ControllerPlayer");
		Assert.Equal(60, model.Find("Bip001 Pelvis/Bip001 Spine/Bip001 Spine1").localEulerAngles.z, 1);
		Assert.Equal(new[] { 1, 2, 3 }, new[] { "walk", "Pistol_shoot", "die" }.Select(clip => model.animation[clip].layer));
		Assert.Equal("100", Hud("Player_Health"));
	}

	[Fact]
	public void ALongFallHurtsAndFallingOutOfTheWorldKills()
	{
		Play play = new Play("Level_1").Do("axis Horizontal -1", "wait 3", "axis Horizontal 0");
		// Walking left for 3 seconds drops onto ground at y -4, and that fall costs 10 health.
		Assert.Equal(-4, Player.transform.position.y, 1);
		Assert.Equal("90", Hud("Player_Health"));
		// A jump at the script's own speed, a 10-unit leap, lands on the same ground unhurt.
		play = new Play("Level_1");
		Player.GetComponent<Player_Movments>().jumpSpeed = 20;
		play.Do("tap Space", "wait 2.5");
		Assert.Equal(1, Player.transform.position.y, 1);
		Assert.Equal("100", Hud("Player_Health"));

		play = new Play("Level_1").Do("axis Horizontal 1", "wait 8");
		// Walking right, the player is below -50 within 8 seconds, with 0 health and the game
		// stopped.
		Assert.True(Player.transform.position.y < -50);
		Assert.Equal("0", Hud("Player_Health"));
		Assert.True(GamePlay.StopGame);
	}

	[Fact]
	public void HurtShowsBloodThenDiesRevivesTwiceAndTheThirdDeathRestartsTheLevel()
	{
		Play play = new Play("Level_1");
		Player.SendMessage("GetDamage", 30, SendMessageOptions.RequireReceiver);
		play.Do("wait 0.02");
		Assert.Equal("70", Hud("Player_Health"));
		Assert.True(GameObject.Find("Blood_Screen").guiTexture.enabled);
		play.Do("wait 0.3");
		Assert.False(GameObject.Find("Blood_Screen").guiTexture.enabled);

		foreach (string message in new[] { "Died_1", "Died_2" })
		{
			// Each of the first two deaths pauses the game within 2.5 seconds and shows its
			// numbered message. Four seconds later the player revives with 100 health.
			Player.SendMessage("GetDamage", 100, SendMessageOptions.RequireReceiver);
			play.Do("wait 2.5");
			Assert.True(GamePlay.StopGame);
			Assert.Contains("GUI_DiedMessage: Textures/Messages/" + message, play.Host.Show());
			play.Do("wait 4");
			Assert.False(GamePlay.StopGame);
			Assert.Equal("100", Hud("Player_Health"));
		}
		Player.SendMessage("GetDamage", 100, SendMessageOptions.RequireReceiver);
		play.Do("wait 6.5");
		// Split yields one more piece than there are matches, so 2 means "scene Level_1" appears
		// twice in the log.
		Assert.Equal(2, play.Output.ToString().Split("scene Level_1").Length - 1);
		Assert.False(GamePlay.StopGame);
	}

	[Fact]
	public void AnExplosionKnocksThePlayerBack()
	{
		Play play = new Play("Level_1");
		UnityScript.Lang.Array info = new UnityScript.Lang.Array();
		info.Add(new Vector3(0, 1, 2));
		info.Add(20);
		info.Add(3f);
		// The array holds the blast position, the damage and a third value. 20 damage leaves 80
		// health, and the blast at z 2 pushes the player back past z -1 while StopPlayer holds.
		Player.SendMessage("Explosion_effect", info, SendMessageOptions.RequireReceiver);
		play.Do("wait 0.2");
		Assert.Equal("80", Hud("Player_Health"));
		Assert.True(GamePlay.StopPlayer);
		Assert.True(Player.transform.position.z < -1);
		play.Do("wait 1.5");
		Assert.False(GamePlay.StopPlayer);
		Assert.False(Player.GetComponent<Player_Damages>().Hitting);
	}
}
