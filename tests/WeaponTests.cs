/*
 * Checks each weapon and the switching between them in Level_1. WolfAhead moves an existing
 * werewolf to (0, 1, z) in front of the player so that shots reach it. The tests read the wolf's
 * Health, the Bullets text, the scope and Player_Shooting's WeaponName. For guns, Bullets shows a
 * number that falls by one at each reload, a slash, then the rounds in the magazine. Grenades and
 * the RPG show a single count, and the knife hides the text.
 */
using UnityEngine;
using Xunit;

public class WeaponTests
{
	static GameObject Player => GameObject.Find("Player");
	static GUIText Bullets => GameObject.Find("GUI_Player").transform.Find("Bullets").guiText;
	static GUITexture Scope => GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture;

	// An idle werewolf of the first group, put in front of the player.
	static EnemyController WolfAhead(string name, float z)
	{
		EnemyController wolf = GameObject.Find(name).GetComponent<EnemyController>();
		wolf.transform.position = new Vector3(0, 1, z);
		return wolf;
	}

	[Fact]
	public void EachWeaponHurtsWhatItHitsAndCountsItsAmmunition()
	{
		Play play = new Play("Level_1").Do("tap Alpha1", "wait 0.6");
		EnemyController wolf = WolfAhead("Wolf_1_1", 1.7f);
		play.Do("tap Mouse0", "wait 0.6");
		// The knife's left click takes 50 health and its right click the remaining 50. After that,
		// the destroyed wolf tests false.
		Assert.Equal(50, wolf.Health);
		Assert.False(Bullets.enabled);
		play.Do("tap Mouse1", "wait 0.6");
		Assert.Equal(0, wolf.Health);
		Assert.Contains("wolf_die", play.Host.Show());
		play.Do("wait 1.5");
		Assert.False(wolf);

		wolf = WolfAhead("Wolf_1_2", 6);
		play.Do("tap Alpha2", "wait 0.6", "tap Mouse0", "wait 0.1");
		Assert.Equal("3/11", Bullets.text);
		Assert.Equal(80, wolf.Health);
		Assert.Contains("Pistol_shoot", play.Host.Show());

		play.Do("tap Alpha3", "wait 0.6", "hold Mouse0", "wait 0.5", "release Mouse0", "wait 0.1");
		Assert.Equal("4/7", Bullets.text);
		// Half a second of held fire spends three rounds (10 to 7) and takes the wolf from 80 to
		// 5, which is 25 per round.
		Assert.Equal(5, wolf.Health);

		wolf = WolfAhead("Wolf_1_3", 6);
		play.Do("tap Alpha4", "wait 0.6", "hold Mouse0", "wait 0.3");
		// While the grenade is held, the upper body plays shoot_A and the count stays 3. It drops
		// to 2 only on release.
		Assert.Equal("shoot_A", Player.GetComponent<Player_Movments>().Movement_Upper);
		Assert.Equal("3", Bullets.text);
		play.Do("release Mouse0", "wait 0.3");
		Assert.Equal("2", Bullets.text);
		play.Do("wait 3");
		Assert.True(wolf.Health <= 0);

		wolf = WolfAhead("Wolf_1_2", 8);
		play.Do("tap Alpha5", "wait 0.6", "tap Mouse0", "wait 0.5");
		Assert.Equal("1", Bullets.text);
		Assert.True(wolf.Health <= 0);
	}

	[Fact]
	public void RReloadsFromTheStoreAndNoShotLeavesDuringTheReload()
	{
		Play play = new Play("Level_1").Do("tap R", "wait 1.1");
		Assert.Equal("4/10", Bullets.text);
		// The shot leaves 4/9, and R turns that into 3/10. A click 0.1 seconds later fires
		// nothing, so 3/10 holds until the reload ends about 1.1 seconds after R.
		play.Do("tap Mouse0", "wait 0.5", "tap R", "wait 0.1", "tap Mouse0", "wait 0.5");
		Assert.Equal("3/10", Bullets.text);
		Assert.Contains("Sniper_reload", play.Host.Show());
		play.Do("wait 0.5", "tap Mouse0", "wait 0.1");
		Assert.Equal("3/9", Bullets.text);
	}

	[Fact]
	public void AnEmptyMagazineReloadsOnTheNextClickAndThePistolWaitsForItsShot()
	{
		// Two clicks with no wait fire one pistol round (3/11). Eleven more empty the magazine to
		// 3/0, and the next click reloads to 2/12 instead of firing.
		Play play = new Play("Level_1").Do("tap Alpha2", "wait 0.6", "tap Mouse0", "tap Mouse0", "wait 0.5");
		Assert.Equal("3/11", Bullets.text);
		for (int shot = 1; shot < 12; shot++) play.Do("tap Mouse0", "wait 0.6");
		Assert.Equal("3/0", Bullets.text);
		play.Do("tap Mouse0", "wait 0.2");
		Assert.Equal("2/12", Bullets.text);
	}

	[Fact]
	public void TheRightButtonTogglesTheSniperScope()
	{
		Play play = new Play("Level_1").Do("tap Mouse1");
		Camera camera = Player.GetComponent<Player_Movments>().HeadCamera;
		// With the scope on, the field of view is 30 instead of 60, the Bullets text moves to x 5
		// and the cursor hides. A shot followed by a reload turns the scope off and puts the text
		// back at 205.
		Assert.True(Scope.enabled);
		Assert.Equal(30, camera.fieldOfView);
		Assert.Equal(5, Bullets.pixelOffset.x);
		Assert.False(GameObject.Find("Cursor").guiTexture.enabled);
		play.Do("tap Mouse1");
		Assert.False(Scope.enabled);
		Assert.Equal(60, camera.fieldOfView);

		play.Do("tap Mouse1", "tap Mouse0", "wait 0.5", "tap R", "wait 0.1");
		Assert.False(Scope.enabled);
		Assert.Equal(205, Bullets.pixelOffset.x);
	}
}

public class SwitchTests
{
	static Player_Shooting Shooting => GameObject.Find("Player").GetComponent<Player_Shooting>();
	static string Icon => GameObject.Find("Weapons").guiTexture.texture.name;

	[Fact]
	public void KeysAndTheWheelChooseWeaponsSkippingEmptyOnes()
	{
		Play play = new Play("Level_1").Do("tap Alpha1", "wait 0.6");
		Assert.Equal("Knife", Shooting.WeaponName);
		Assert.Equal("Textures/GUI_Weapons/01", Icon);
		Assert.True(GameObject.Find("WeaponsHandel").transform.Find("Knife").gameObject.activeSelf);
		Assert.False(GameObject.Find("WeaponsHandel").transform.Find("Sniper").gameObject.activeSelf);

		play.Do("axis Mouse ScrollWheel 1", "wait 0.02", "axis Mouse ScrollWheel 0", "wait 0.6");
		Assert.Equal("RPG", Shooting.WeaponName);
		play.Do("axis Mouse ScrollWheel -1", "wait 0.02", "axis Mouse ScrollWheel 0", "wait 0.6");
		Assert.Equal("Knife", Shooting.WeaponName);

		play.Do("tap Alpha4", "wait 0.6");
		for (int grenade = 0; grenade < 3; grenade++) play.Do("hold Mouse0", "wait 0.3", "release Mouse0", "wait 0.8");
		// After three thrown grenades, the weapon becomes Sniper and Alpha4 no longer selects
		// grenades. Scrolling down then lands on RPG, whose count is 2.
		Assert.Equal("Sniper", Shooting.WeaponName);
		play.Do("tap Alpha4", "wait 0.6");
		Assert.Equal("Sniper", Shooting.WeaponName);
		play.Do("axis Mouse ScrollWheel -1", "wait 0.02", "axis Mouse ScrollWheel 0", "wait 0.6");
		Assert.Equal("RPG", Shooting.WeaponName);
		Assert.Equal("Textures/GUI_Weapons/05", Icon);
		Assert.Equal("2", GameObject.Find("Bullets").guiText.text);
	}
}
