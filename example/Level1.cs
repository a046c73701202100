// The host's part: the Level_1 scene. What the story meets stands ahead along +z in order.
using UnityEngine;

public static partial class Scenes
{
	// Ground from z -10 to 170; a pit 5 deep on the left of the start (x -14 to -6) with steps up
	// to the ground at z 28; past x 20 and x -20 there is no ground.
	static void Ground()
	{
		// The box is centred at (7, -3, 9) and sized (26, 6, 38), so it covers x -6 to 20 and z
		// -10 to 28, and its top is at y 0. It leaves x -14 to -6 open for the pit.
		Box("Ground", null, V(7, -3, 9), V(26, 6, 38));
		// The box covers x -20 to 20 and z 28 to 170 with its top at y 0, so it begins where the
		// first box and the last pit step end.
		Box("Ground_Far", null, V(0, -3, 99), V(40, 6, 142));
		// A height of 1 centred at -5.5 puts the pit floor's top at y -5, and it spans z -10 to
		// 20.
		Box("Pit_Floor", null, V(-10, -5.5f, 5), V(8, 1, 30));
		for (int i = 0; i < 20; i++)
		{
			// Each step rises 0.25 above the one before: i = 0 gives a top of -4.75, and i = 19
			// gives 0, level with the ground.
			float top = -5 + 0.25f * (i + 1);
			// Each step's bottom is kept at y -6, so centre and height both follow from its top.
			// Step 0 spans z 20 to 20.4, and step 19 spans z 27.6 to 28, where Ground_Far begins.
			Box("Pit_Step", null, V(-10, (top - 6) / 2, 20.2f + 0.4f * i), V(8, top + 6, 0.4f));
		}
	}

	// A werewolf (tag enemy) with a head: its shoot clip's event scratches, its die clip ends it.
	static GameObject Wolf(string name, Transform parent, Vector3 at)
	{
		GameObject wolf = Make(name, parent, at.x, at.y, at.z);
		wolf.tag = "enemy";
		Head(wolf);
		Clips(wolf, ("stand", 1, true), ("run", 0.6f, true), ("shoot", 0.8f, false), ("die", 1.5f, false))["shoot"].AddEvent(0.4f, "Scratch");
		wolf.AddComponent<AudioSource>();
		EnemyController enemy = wolf.AddComponent<EnemyController>();
		// EnemyController.GetDamage instantiates this Blood at the wolf on every hit it takes.
		enemy.Blood = ((GameObject)Engine.Assets["Effects/Blood"]).transform;
		// Lower than the script's 100, so that a bite does not kill a soldier or the player at once.
		enemy.DamagePower = 10;
		enemy.Sound_Attack = Sound("wolf_attack", 0.8f);
		// GetDamage plays this clip on death and destroys the wolf after the length of the die
		// animation.
		enemy.Sound_Die = Sound("wolf_die", 1.5f);
		return wolf;
	}

	/// <summary>
	/// Wolves and soldiers each get this child 1.1 above their origin, tagged CharacterHead, with a
	/// 0.25 sphere collider.
	/// </summary>
	static void Head(GameObject body)
	{
		GameObject head = Make("Head", body.transform, 0, 1.1f, 0);
		head.tag = "CharacterHead";
		head.AddComponent<SphereCollider>().radius = 0.25f;
	}

	static PC_Player Soldier(string name, Transform parent, Vector3 at, bool tagged, bool lookForEnemies, Transform fire)
	{
		GameObject soldier = Make(name, parent, at.x, at.y, at.z);
		// EnemyController.GetDamage clears a target's UnderAttack flag only when that target is
		// tagged PCPlayer. PC_Player untags itself when it dies.
		if (tagged) soldier.tag = "PCPlayer";
		Clips(soldier, ("SVD_stand", 1, true), ("SVD_shoot", 0.2f, true), ("run", 0.6f, true), ("SVD_reload", 1, false), ("die", 2, false));
		soldier.AddComponent<AudioSource>();
		Head(soldier);
		PC_Player pc = soldier.AddComponent<PC_Player>();
		// MachineGun instantiates the fire effect at this point, 0.3 right, 0.5 up and 0.5 ahead,
		// and parents the effect to it.
		pc.WeaponsHandel = Make("WeaponsHandel", soldier.transform, 0.3f, 0.5f, 0.5f).transform;
		pc.Blood = ((GameObject)Engine.Assets["Effects/Blood"]).transform;
		pc.ShootingSVDFire = fire;
		// One effect serves both fire slots. MachineGun uses ShootingSVDFire.
		pc.ShootingGunFire = fire;
		pc.Sound_Shooting = Sound("soldier_shoot", 0.2f);
		// Wider than the script's 3, so that soldiers see the enemies of their battle.
		pc.CheckEnemyNear = 30;
		// MachineGun turns this on again whenever it drops a dead or missing target.
		pc.CheckToTheNearEnemy = lookForEnemies;
		return pc;
	}

	static CreateEnemy Spawner(string name, Vector3 at, Transform container, Transform wolf, Vector3 goTo)
	{
		// The spawner sits at the scene root, not in a container. Enemy is the wolf prefab it
		// clones, and GoToPostion is the point those clones head for.
		CreateEnemy spawner = Make(name, null, at.x, at.y, at.z).AddComponent<CreateEnemy>();
		spawner.EnemyContainer = container;
		spawner.Enemy = wolf;
		spawner.GoToPostion = goTo;
		return spawner;
	}

	// A gate: two fire emitters and, third, the child that blocks the way.
	static GameObject Gate(string name, float z)
	{
		GameObject gate = Make(name, null, 0, 0, z);
		Make("Fire_Left", gate.transform, -3, 1, 0).AddComponent<ParticleEmitter>();
		Make("Fire_Right", gate.transform, 3, 1, 0).AddComponent<ParticleEmitter>();
		// The block's local y of -1 with a height of 10 spans y -6 to 4, and its width of 40
		// matches the ground's x -20 to 20.
		Box("Gate_Block", gate.transform, V(0, -1, 0), V(40, 10, 0.5f));
		return gate;
	}

	static GameObject Marker(string name, Vector3 at) => Make(name, null, at.x, at.y, at.z);

	static Camera SceneCamera(string name, Vector3 at)
	{
		GameObject g = Make(name, null, at.x, at.y, at.z);
		Camera camera = g.AddComponent<Camera>();
		// The camera is created inactive, and only CamerasChanger holds a reference to it.
		g.SetActive(false);
		return camera;
	}

	// The message panel (Message) with its text, under GUI.
	static void MessagePanel()
	{
		// Message.Start moves this panel to y -0.05, so the 0 given here is overwritten.
		GameObject panel = Make("Text_Message", Make("GUI").transform, 0.5f, 0, 0);
		Picture(panel, "Textures/Message_Panel", new Rect(340, 20, 600, 80), false);
		GameObject text = Make("Text", panel.transform);
		// The text rect is inset 20 px horizontally and 10 px vertically inside the panel's rect:
		// 360 to 920 against 340 to 940.
		Picture(text, null, new Rect(360, 30, 560, 60), false);
		panel.AddComponent<Message>().Text = text.transform;
	}

	static void Level_1Scene()
	{
		Ground();
		Transform player = Player(V(0, 1, 0));
		MessagePanel();
		PauseMenu();
		GUITexture dragonHealth = Picture(Make("GUI_DragonHealth"), "Textures/Dragon_Health", new Rect(10, 680, 350, 20), false);
		// The full 1280×720 picture has no texture here. It is handed to Level_End as its screen.
		GUITexture loading = Picture(Make("GUI_LoadingScreen"), null, new Rect(0, 0, 1280, 720), false);

		// The wolf built here becomes an asset, and both spawners clone it.
		Transform wolfPrefab = Engine.Asset(Wolf("Wolf", null, V(0, 1, 0))).transform;
		Transform soldierFire = Effect("SoldierFire").transform;
		Transform enemies = Make("EnemiesContainer").transform;
		Transform soldiers = Make("SoildersContainer").transform;

		// The first battle, before the first gate.
		Transform soldiers1 = Make("SoildersGroups_1").transform;
		PC_Player[] cut1 = new PC_Player[4];
		// The soldiers stand at x -3, -1, 1 and 3 on z 20, and all are tagged.
		for (int i = 0; i < 4; i++) cut1[i] = Soldier("Soldier_1_" + (i + 1), soldiers1, V(-3 + 2 * i, 1, 20), true, false, soldierFire);
		Transform enemies1 = Make("EnemiesGroups_1").transform;
		// Only this wolf is kept, for Cut1_Enemy_1. The four wolves stand 8 ahead of the soldiers,
		// at x -2 to 4.
		GameObject firstWolf = Wolf("Wolf_1_1", enemies1, V(-2, 1, 28));
		Wolf("Wolf_1_2", enemies1, V(0, 1, 28));
		Wolf("Wolf_1_3", enemies1, V(2, 1, 28));
		Wolf("Wolf_1_4", enemies1, V(4, 1, 28));
		// Wolves spawn at z 36 and head for z 22, 2 in front of the first soldiers, inside the
		// EnemiesContainer.
		CreateEnemy spawner1 = Spawner("GenerateEnemy_1", V(0, 1, 36), enemies, wolfPrefab, V(0, 1, 22));
		// Block_2 at z 14 and Block_1 at z 38 close off the first battle between them, with Gate_1
		// just past Block_1 at z 40.
		GameObject block2 = Box("Block_2", null, V(0, -1, 14), V(40, 10, 0.5f));
		GameObject block1 = Box("Block_1", null, V(0, -1, 38), V(40, 10, 0.5f));
		GameObject gate1 = Gate("Gate_1", 40);

		// The second battle, then the dragon, before the second gate.
		Transform soldiers2 = Make("SoildersGroups_2").transform;
		// These look for enemies as soon as the level lets them go (the script's default is false).
		Soldier("Soldier_2_1", soldiers2, V(-2, 1, 50), false, true, soldierFire);
		Soldier("Soldier_2_2", soldiers2, V(2, 1, 50), false, true, soldierFire);
		Transform enemies2 = Make("EnemiesGroups_2").transform;
		Wolf("Wolf_2_1", enemies2, V(-2, 1, 58));
		Wolf("Wolf_2_2", enemies2, V(2, 1, 58));
		// Wolves spawn at z 64 and head for z 52, 2 ahead of the second soldiers at z 50.
		CreateEnemy spawner2 = Spawner("GenerateEnemy_2", V(0, 1, 64), enemies, wolfPrefab, V(0, 1, 52));
		GameObject dragon = Dragon();
		dragon.GetComponent<DragonController>().GUIBlood = dragonHealth;
		GameObject gate2 = Gate("Gate_2", 84);
		// Block_3 stands 2 beyond Gate_2.
		GameObject block3 = Box("Block_3", null, V(0, -1, 86), V(40, 10, 0.5f));

		CamerasChanger cameras = Make("Cameras").AddComponent<CamerasChanger>();
		// The player camera is the head camera of the Player_Movments on the player built above.
		cameras.Player_Camera = player.GetComponent<Player_Movments>().HeadCamera.gameObject;
		// Both scene cameras stand 3 high: one 8 before Gate_2, and one just before the dragon's
		// points at z 66 to 74.
		cameras.Player_Gate_2 = SceneCamera("Gate2_Camera", V(0, 3, 76)).gameObject;
		cameras.Player_Dragon = SceneCamera("Dragon_Camera", V(0, 3, 60)).gameObject;

		// There is one light above each gate, 4 high.
		foreach (float z in new[] { 40f, 84f })
		{
			GameObject light = Make("Gate_Light", null, 0, 4, z);
			light.AddComponent<Light>().intensity = 2;
			light.AddComponent<Light_ChangeColor>();
		}
		GameObject helpers = Make("Helpers");
		// The helpers sit at the start path (z 10) and at the first gate (z 40).
		Make("Helper_Path", helpers.transform, 0, 0, 10).AddComponent<Renderer>();
		Make("Helper_Gate", helpers.transform, 0, 0, 40).AddComponent<Renderer>();
		helpers.AddComponent<HideRenderer>();

		GameObject level = Make("Level");
		level.AddComponent<AudioSource>();
		// Every reference Level_1 uses is assigned below from objects built above.
		Level_1 story = level.AddComponent<Level_1>();
		story.MainPlayer = player;
		story.EnemiesContainer = enemies;
		story.SoildersContainer = soldiers;
		story.Cameras = cameras.transform;
		story.Gat_1 = gate1;
		story.Cut1_Start = Marker("Cut1_Start", V(0, 1, 10)).transform;
		story.Block_1 = block1.transform;
		story.Block_2 = block2.transform;
		story.EnemiesGroups_1 = enemies1;
		story.Cut1_GenerateEnemy = spawner1.transform;
		story.Cut1_Enemy_1 = firstWolf.transform;
		story.SoildersGroups_1 = soldiers1;
		// Soldiers 1 to 4 run from left (x -3) to right (x 3).
		story.Cut1_Soilder_1 = cut1[0].transform;
		story.Cut1_Soilder_2 = cut1[1].transform;
		story.Cut1_Soilder_3 = cut1[2].transform;
		story.Cut1_Soilder_4 = cut1[3].transform;
		// ShowThewall lies between Gate_1 (z 40) and the second soldiers (z 50).
		story.ShowThewall = Marker("ShowThewall", V(0, 1, 46)).transform;
		story.EnemiesGroups_2 = enemies2;
		story.Cut2_GenerateEnemy = spawner2.transform;
		story.SoildersGroups_2 = soldiers2;
		story.Gat_2 = gate2;
		story.Dragon = dragon;
		story.Block_3 = block3.transform;
		story.Sound_Gate_Close = Sound("gate_close", 2);
		story.Sound_Plan = Sound("plan", 3);
		story.SoundLayer_Alert = Music("SoundLayer_Alert");
		story.SoundLayer_War = Music("SoundLayer_War");

		// Level_End lies at z 150 on Ground_Far, past Gate_2 and Block_3.
		Level_Start_Part end = Make("Level_End", null, 0, 1, 150).AddComponent<Level_Start_Part>();
		end.Player = player;
		end.GUIScreen = loading;
		end.SplashScreen = Art("Textures/Level_2_Splash");
	}

	static Transform Music(string name)
	{
		// Each music object is named after its clip and starts playing while the scene is built.
		// Level_1 receives its transform.
		AudioSource music = Make(name).AddComponent<AudioSource>();
		music.clip = Sound(name, 600);
		music.Play();
		return music.transform;
	}

	// The dragon, inactive until the second cut: flies between its points ahead, fires fireballs.
	static GameObject Dragon()
	{
		// The dragon starts at z 80, just before Gate_2 at z 84.
		GameObject dragon = Make("Dragon", null, 0, 3, 80);
		Clips(dragon, ("stand", 1, true), ("fly", 1, true), ("fire", 1, false), ("damage", 0.5f, false))["fire"].AddEvent(0.5f, "FireBall");
		dragon.AddComponent<AudioSource>();
		// FirePoint is 3 ahead of the dragon's centre, 1 beyond the front of its 4-deep body.
		Make("FirePoint", dragon.transform, 0, 0, 3);
		foreach (GameObject part in new[] { Box("Dragon_Body", dragon.transform, V(0, 0, 0), V(4, 3, 4)), Box("Dragon_Head", dragon.transform, V(0, 1, 1.5f), V(1, 1, 1)) })
			part.AddComponent<SwitchTheDamage>().MainCharacter = dragon.transform;

		// The fireball is built at the root and made an asset further down. DragonController
		// clones it.
		GameObject fireBall = Make("FireBall");
		fireBall.AddComponent<SphereCollider>().radius = 0.3f;
		// A fireball flies straight: no gravity.
		fireBall.AddComponent<Rigidbody>().useGravity = false;
		fireBall.AddComponent<FireBall>().Explosion = Effect("FireExplosion").transform;

		DragonController controller = dragon.AddComponent<DragonController>();
		controller.Blood = ((GameObject)Engine.Assets["Effects/Blood"]).transform;
		controller.FireBallEffect = Engine.Asset(fireBall).transform;
		// The four points are at z 70, 74, 66 and 72, all between the dragon camera (z 60) and the
		// dragon's start (z 80).
		controller.Position1 = Marker("Dragon_Point_1", V(0, 3, 70)).transform;
		controller.Position2 = Marker("Dragon_Point_2", V(-1, 3, 74)).transform;
		controller.Position3 = Marker("Dragon_Point_3", V(1, 3, 66)).transform;
		controller.Position4 = Marker("Dragon_Point_4", V(0, 3, 72)).transform;
		// The end point is high above the ground, beyond Level_End.
		controller.EndPostion = Marker("Dragon_End", V(0, 30, 160)).transform;
		// It flies to its first point when the level wakes it (the script's default is to leave).
		controller.StartMoving = true;
		controller.MoveToPosition = true;
		controller.Sound_Move = Sound("dragon_fly", 1);
		controller.Sound_Dragon_Intro = Sound("dragon_intro", 3);
		// The dragon is deactivated only after all of its parts and fields have been set.
		dragon.SetActive(false);
		return dragon;
	}
}
