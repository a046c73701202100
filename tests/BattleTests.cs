/*
 * Drives Level_1 through Play and checks the battle scripts on the stub engine: wolves spawning,
 * chasing, retargeting and dying, soldiers shooting and dying, the dragon's bar, fireballs and
 * exit, and bullet damage by body part. Each test starts a fresh Play, moves time on with Do and
 * Until, then reads scene objects back through GameObject.Find and the Level_1 component. Until
 * takes a condition and a limit in seconds, and its result is asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	/// <summary>
	/// Looked up anew on every use through GameObject.Find, which skips inactive objects, so these
	/// need a scene loaded by a Play and always follow the newest one.
	/// </summary>
	static Level_1 Level => GameObject.Find("Level").GetComponent<Level_1>();
	static Transform Player => GameObject.Find("Player").transform;

	/// <summary>
	/// Picks by child index, so these tests depend on the order of SoildersContainer's children.
	/// </summary>
	static PC_Player Soldier(int i) => Level.SoildersContainer.GetChild(i).GetComponent<PC_Player>();
	static EnemyController Wolf(string name) => GameObject.Find(name).GetComponent<EnemyController>();

	// The player walks up to where the first battle starts.
	static Play FirstBattle() => new Play("Level_1").Do("axis Vertical 1", "wait 1.6", "axis Vertical 0");

	[Fact]
	public void ASpawnerSendsAWaveThatChasesAttacksAndDies()
	{
		Play play = FirstBattle().Do("wait 1");
		CreateEnemy spawner = Level.Cut1_GenerateEnemy.GetComponent<CreateEnemy>();
		Assert.Equal(4, spawner.Count);
		EnemyController spawned = Enumerable.Range(0, Level.EnemiesContainer.childCount).Select(i => Level.EnemiesContainer.GetChild(i)).First(t => t.name == "Wolf").GetComponent<EnemyController>();
		Assert.True(spawned.MoveToPosition);
		Assert.True(spawned.transform.position.z < 36);

		Assert.True(play.Until(() => spawner.Count == 0 && Level.EnemiesContainer.childCount == 0, 40));
		string heard = play.Host.Show();
		Assert.Contains("wolf_attack", heard);
		Assert.Contains("wolf_die", heard);
	}

	[Fact]
	public void AWolfLetsGoADeadSoldierAndTakesTheNearestLivingOne()
	{
		Play play = FirstBattle();
		EnemyController first = Wolf("Wolf_1_1");
		PC_Player soldier = Soldier(0);
		Assert.True(play.Until(() => soldier.Health <= 0, 5));
		// The other soldiers are claimed by the other wolves; the player comes near.
		Player.position = first.transform.position - new Vector3(0, 0, 4);
		Assert.True(play.Until(() => first.Target == Player, 0.1f));
	}

	[Fact]
	public void AWolfDiesOnceAndGoesAfterItsDieClip()
	{
		Play play = new Play("Level_1");
		EnemyController wolf = Wolf("Wolf_1_3");
		UnityScript.Lang.Array hit = new UnityScript.Lang.Array();
		hit.Add(60);
		hit.Add("Player");
		wolf.SendMessage("GetDamage", hit, SendMessageOptions.RequireReceiver);
		// Three hits of 60 take health from 100 to 40 to -20. A hit on a dead wolf still
		// subtracts, yet wolf_die is heard only once and no other wolf sound starts.
		Assert.Equal(40, wolf.Health);
		wolf.SendMessage("GetDamage", hit, SendMessageOptions.RequireReceiver);
		wolf.SendMessage("GetDamage", hit, SendMessageOptions.RequireReceiver);
		Assert.Equal(-20, wolf.Health);
		Assert.Equal(new[] { "wolf_die" }, Engine.SoundsStarted.Where(s => s.StartsWith("wolf")));
		// The wolf still exists 1.4 seconds after dying and is destroyed by 1.6 seconds.
		play.Do("wait 1.4");
		Assert.True(wolf);
		play.Do("wait 0.2");
		Assert.False(wolf);
	}

	[Fact]
	public void SoldiersShootTheirEnemiesAndDie()
	{
		Play play = FirstBattle();
		PC_Player soldier = Soldier(0);
		Assert.Equal(Level.Cut1_Enemy_1, soldier.Target);
		play.Do("wait 0.5");
		Assert.True(Wolf("Wolf_1_1").Health < 100);
		Assert.Contains("soldier_shoot", play.Host.Show());
		Assert.True(play.Until(() => soldier.Health <= 0, 5));
		Assert.True(soldier.animation.IsPlaying("die"));
		play.Do("wait 1");
		Assert.True(Soldier(1).Shoot);
		Assert.NotNull(Soldier(1).Target);
		Assert.False(soldier.Shoot);
	}

	[Fact]
	public void TheDragonIsHurtByThePlayerHurtsHimWithFireballsAndFliesOffWhenKilled()
	{
		Play play = new Play("Level_1");
		Player.position = new Vector3(0, 1, 50);
		GameObject dragon = Level.Dragon;
		dragon.SetActive(true);
		DragonController controller = dragon.GetComponent<DragonController>();
		GUITexture bar = GameObject.Find("GUI_DragonHealth").guiTexture;
		play.Do("wait 0.1");
		Assert.Equal(350, bar.pixelInset.width);
		Assert.Contains("dragon_intro", play.Host.Show());

		Assert.True(play.Until(() => Player.GetComponent<Player_Damages>().PlayerHealth < 100, 10));
		Assert.Equal("51", GameObject.Find("Player_Health").guiText.text);
		play.Do("tap Mouse0", "wait 0.1");
		Assert.Equal(650, controller.Health);
		// One shot leaves 650 health and a 325-pixel bar, down from 350, which fits a width of
		// half the health.
		Assert.Equal(325, bar.pixelInset.width);

		play.Do("hold Mouse0");
		Assert.True(play.Until(() => controller.Health <= 0, 10));
		play.Do("release Mouse0", "wait 1");
		Assert.True(dragon.transform.position.y > 4);
		Assert.True(play.Until(() => !dragon.activeSelf, 30));
	}

	[Fact]
	public void ABulletHurtsSoldiersAndWerewolvesThreeTimesOnAHeadWithBloodOrSmoke()
	{
		Play play = new Play("Level_1");
		PC_Player soldier = Level.Cut1_Soilder_1.GetComponent<PC_Player>();
		Fire(new Vector3(-3, 1, 18.5f));
		play.Do("wait 0.04");
		Assert.Equal(95, soldier.Health);
		Assert.True(GameObject.Find("Blood"));
		EnemyController wolf = Wolf("Wolf_1_1");
		Fire(new Vector3(-2, 1, 26.5f));
		play.Do("wait 0.04");
		Assert.Equal(95, wolf.Health);
		// The same shot 1.2 units higher hits the head and costs 15 instead of 5, taking health
		// from 95 to 80.
		Fire(new Vector3(-2, 2.2f, 26.5f));
		play.Do("wait 0.04");
		Assert.Equal(80, wolf.Health);

		// From z 12.5 the bullet meets neither soldier nor wolf. It leaves Smoke and a WallSight
		// instead of Blood, and the bullet itself is gone.
		Fire(new Vector3(0, 1, 12.5f));
		play.Do("wait 0.04");
		Assert.True(GameObject.Find("Smoke"));
		Assert.True(GameObject.Find("WallSight"));
		Assert.False(GameObject.Find("Bullet"));
	}

	// A bullet flying along +z: the script on its child looks along its local up.
	static void Fire(Vector3 from)
	{
		GameObject bullet = new GameObject("Bullet");
		GameObject script = new GameObject("Ray");
		// The child is parented while the bullet still sits at the origin, so moving the bullet
		// afterwards carries it along. Bullets is added only after the pose is set.
		script.transform.parent = bullet.transform;
		// Euler(90, 0, 0) turns the child's local up (0, 1, 0) onto (0, 0, 1).
		script.transform.rotation = Quaternion.Euler(90, 0, 0);
		bullet.transform.position = from;
		script.AddComponent<Bullets>();
	}
}
