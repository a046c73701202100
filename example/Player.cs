// The host's part: the player, the HUD and the Resources assets, shared by both levels.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Weapon names by slot; slot 0 is empty so the slot number is the weapon's number, 1 Knife to
	/// 5 RPG, and the per-slot arrays given to Player_Shooting use the same index.
	/// </summary>
	static readonly string[] Weapons = { "", "Knife", "Pistol", "Sniper", "Grenade", "RPG" };

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	/// <summary>
	/// A BoxCollider of the given size at a local position; visible false leaves out the Renderer,
	/// so the box blocks but isn't drawn.
	/// </summary>
	static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, bool visible = true)
	{
		GameObject g = Make(name, parent, position.x, position.y, position.z);
		g.AddComponent<BoxCollider>().size = size;
		if (visible) g.AddComponent<Renderer>();
		return g;
	}

	static Animation Clips(GameObject g, params (string name, float length, bool loop)[] clips)
	{
		Animation animation = g.AddComponent<Animation>();
		foreach (var clip in clips) animation.AddClip(clip.name, clip.length, clip.loop);
		return animation;
	}

	// An effect that removes itself after 10 s.
	static GameObject Effect(string name)
	{
		GameObject g = Make(name);
		g.AddComponent<DestroyUrSelf>();
		// Engine.Asset takes the object and its children out of the scene, so it gets no calls
		// itself and survives scene loads.
		return Engine.Asset(g);
	}

	static void RegisterResources()
	{
		// Each key is the full path and the object takes the part after the slash, so
		// "Effects/Blood" gives an object named Blood.
		foreach (string path in new[] { "Effects/Blood", "Effects/Smoke", "Effects/RPGShootSmoke", "WallSights/WallSight" })
			Engine.Assets[path] = Effect(path.Substring(path.IndexOf('/') + 1));
		// The explosion has no Resources path; it is reached only through the grenade and missile
		// fields, and Instantiate leaves references to objects outside the copied tree pointing at
		// this one asset.
		GameObject explosion = Effect("Explosion");

		GameObject grenade = Make("Grenade");
		grenade.AddComponent<SphereCollider>().radius = 0.1f;
		grenade.AddComponent<Rigidbody>();
		grenade.AddComponent<GrenadeExplosion>().Explosion = explosion.transform;
		Engine.Assets["Weapons/Grenade"] = Engine.Asset(grenade);

		GameObject missile = Make("RPGMissile");
		missile.AddComponent<SphereCollider>().radius = 0.1f;
		missile.AddComponent<Rigidbody>();
		RPGExplosion rpg = missile.AddComponent<RPGExplosion>();
		rpg.Explosion = explosion.transform;
		// Reads the Smoke asset registered by the loop above, so that loop must run first or this
		// lookup throws on a missing key.
		rpg.Smoke = ((GameObject)Engine.Assets["Effects/Smoke"]).transform;
		Engine.Assets["Weapons/RPGMissile"] = Engine.Asset(missile);
	}

	static GUIText Label(string name, Transform parent, string text, float x, float y)
	{
		GUIText label = Make(name, parent).AddComponent<GUIText>();
		label.text = text;
		label.pixelOffset = new Vector2(x, y);
		return label;
	}

	// The HUD: health, ammunition, weapon icon, scope, cursor, blood on screen, the death messages.
	static GUITexture Hud()
	{
		Transform gui = Make("GUI_Player").transform;
		Label("Player_Health", gui, "100", 20, 20);
		Label("Bullets", gui, "", 205, 20);
		// Icon 03 matches slot 3, Sniper, the weapon active at the start.
		Picture(Make("Weapons", gui), "Textures/GUI_Weapons/03", new Rect(100, 10, 100, 40));
		// The scope, the blood overlay and the death message are built disabled, hidden until
		// something enables them.
		Picture(Make("SniperScope", gui), "Textures/SniperScope", new Rect(0, 0, 1280, 720), false);
		Picture(Make("Cursor", gui), "Textures/Cursor", new Rect(630, 350, 20, 20));
		Picture(Make("Blood_Screen"), "Textures/Blood_Screen", new Rect(0, 0, 100, 100), false);
		// The death message starts without a texture; Player_Damages receives it together with the
		// Died_1 and Died_2 textures.
		return Picture(Make("GUI_DiedMessage"), null, new Rect(440, 300, 400, 120), false);
	}

	// The player (tag Player) at a place, facing +z, with the HUD.
	static Transform Player(Vector3 at)
	{
		GUITexture diedMessage = Hud();
		GameObject player = Make("Player", null, at.x, at.y, at.z);
		player.tag = "Player";
		CharacterController controller = player.AddComponent<CharacterController>();
		controller.height = 2;
		player.AddComponent<AudioSource>();

		GameObject rotation = Make("RotationController", player.transform);
		rotation.AddComponent<MouseLook>().axes = RotationAxes.MouseY;
		GameObject head = Make("HeadCamera", rotation.transform, 0, 0.7f, 0);
		Camera camera = head.AddComponent<Camera>();
		// Half a unit in front of the head camera.
		Make("ShootPointer", head.transform, 0, 0, 0.5f);

		// The bone chain runs Pelvis, Spine, Spine1, Spine2, Neck, Head, with both hands under
		// Spine2; only Body, Head and the hands get Renderers, and those four are the hit parts
		// given to Player_Shooting.
		GameObject model = Make("ControllerPlayer", player.transform);
		GameObject lower = Make("Bip001 Pelvis", model.transform);
		GameObject upper = Make("Bip001 Spine", lower.transform);
		GameObject spine1 = Make("Bip001 Spine1", upper.transform);
		GameObject spine2 = Make("Bip001 Spine2", spine1.transform);
		GameObject neck = Make("Bip001 Neck", spine2.transform);
		GameObject bodyMesh = Make("Body", model.transform);
		GameObject headMesh = Make("Bip001 Head", neck.transform);
		GameObject rightHand = Make("Bip001 R Hand", spine2.transform);
		GameObject leftHand = Make("Bip001 L Hand", spine2.transform);
		foreach (GameObject part in new[] { bodyMesh, headMesh, rightHand, leftHand }) part.AddComponent<Renderer>();
		RotateBone bones = model.AddComponent<RotateBone>();
		bones.BoneToMoveSpine1 = spine1.transform;
		bones.BoneToMoveSpine2 = spine2.transform;
		bones.BoneToMoveNeck = neck.transform;
		// The first-person view turns with RotationController, which MouseLook pitches.
		bones.camera1st = rotation.transform;

		// Legs on layer 1, "<weapon>_<state>" on layer 2, the full-body clips on layer 3.
		string[] lowerClips = { "stand", "walk", "run", "crouch_stand", "crouch_walk", "jump" };
		// Suffixes joined to a weapon name: "Pistol" and "_reload" give the clip Pistol_reload.
		string[] upperClips = { "_stand", "_walk", "_run", "_up", "_shoot", "_shoot_A", "_shoot_B", "_reload" };
		// stand is added first, so it is the model's default clip; die and ground_fall are the
		// full-body clips named further down.
		Animation animation = Clips(model, ("stand", 1, true), ("walk", 1, true), ("run", 0.6f, true), ("crouch_stand", 1, true), ("crouch_walk", 1, true), ("jump", 0.8f, false), ("die", 2, false), ("ground_fall", 1.5f, false));
		// Skip(1) leaves out the empty slot 0.
		foreach (string weapon in Weapons.Skip(1))
		{
			foreach (string state in new[] { "_stand", "_walk", "_run" }) animation.AddClip(weapon + state, 1, true);
			animation.AddClip(weapon + "_up", 0.5f, false);
			// Knife and Grenade get _shoot_A and _shoot_B of 0.5 s and no _reload; the others get
			// _shoot of 0.5 s and _reload of 1 s, so Knife_reload and Pistol_shoot_A don't exist.
			bool thrown = weapon == "Knife" || weapon == "Grenade";
			foreach (string state in thrown ? new[] { "_shoot_A", "_shoot_B" } : new[] { "_shoot", "_reload" })
				animation.AddClip(weapon + state, state == "_reload" ? 1 : 0.5f, false);
		}

		// Under the head camera, so the weapons turn with the view; placed 0.2 right, 0.3 down and
		// 0.6 forward.
		GameObject handel = Make("WeaponsHandel", head.transform, 0.2f, -0.3f, 0.6f);
		handel.AddComponent<AudioSource>();
		Switch_Weapons switcher = handel.AddComponent<Switch_Weapons>();
		switcher.PlayerControler = player.transform;
		switcher.GUI_Weapon_1 = Art("Textures/GUI_Weapons/01");
		switcher.GUI_Weapon_2 = Art("Textures/GUI_Weapons/02");
		switcher.GUI_Weapon_3 = Art("Textures/GUI_Weapons/03");
		switcher.GUI_Weapon_4 = Art("Textures/GUI_Weapons/04");
		switcher.GUI_Weapon_5 = Art("Textures/GUI_Weapons/05");
		// One child per weapon, named after it, in slot order.
		for (int slot = 1; slot < Weapons.Length; slot++)
		{
			GameObject weapon = Make(Weapons[slot], handel.transform);
			weapon.AddComponent<Renderer>();
			// Only slot 5, RPG, gets a visible Missile child 0.3 in front.
			if (slot == 5) Make("Missile", weapon.transform, 0, 0, 0.3f).AddComponent<Renderer>();
			Make("FirePoint", weapon.transform, 0, 0, 0.5f);
			Clips(weapon, ("stand", 1, true), ("shoot", 0.3f, false));
			WeaponsSounds sounds = weapon.AddComponent<WeaponsSounds>();
			sounds.WeaponUp = Sound(Weapons[slot] + "_up");
			sounds.WeaponDown = Sound(Weapons[slot] + "_down");
			// Clip lengths, 0.3 s to shoot, 1 s to reload and 0.5 s for the rest, set how long
			// AudioSource.isPlaying stays true for each.
			sounds.Shoot = Sound(Weapons[slot] + "_shoot", 0.3f);
			sounds.Zoom = Sound(Weapons[slot] + "_zoom");
			sounds.DryFire = Sound(Weapons[slot] + "_dryfire");
			sounds.Reload = Sound(Weapons[slot] + "_reload", 1);
			// Only the Sniper starts active, matching the 03 icon.
			weapon.SetActive(slot == 3);
		}

		Player_Movments movments = player.AddComponent<Player_Movments>();
		movments.ControllerPlayer = model.transform;
		movments.HeadCamera = camera;
		movments.WeaponsHandel = handel.transform;
		movments.Run_Sound = Sound("run_steps", 0.6f);
		movments.Walk_Sound = Sound("walk_steps", 1);
		movments.Die_Sound = Sound("player_die");
		// Lower than the script's 20, a 10-unit leap that would clear the level's walls.
		movments.jumpSpeed = 6;

		Player_Shooting shooting = player.AddComponent<Player_Shooting>();
		shooting.PlayerMovementScript = movments;
		shooting.WeaponsHandel = handel.transform;
		shooting.ShootingGunFire = Effect("GunFire").transform;
		shooting.ShootingSVDFire = Effect("SVDFire").transform;
		shooting.BodyParts.Body = bodyMesh.transform;
		shooting.BodyParts.Head = headMesh.transform;
		shooting.BodyParts.RightHand = rightHand.transform;
		shooting.BodyParts.LeftHand = leftHand.transform;
		// A copy, so a change to this array doesn't reach Weapons.
		shooting.ListWeapponNemes = (string[])Weapons.Clone();
		// Indexed by slot: slot 2, Pistol, gets 20, 12 and 3 from these three arrays, and slot 0
		// gets zeros.
		shooting.ListWeapponDamage = new[] { 0, 50, 20, 25, 100, 100 };
		shooting.ListWeapponBullets = new[] { 0, 1, 12, 10, 3, 2 };
		shooting.ListWeapponStore = new[] { 0, 0, 3, 4, 0, 0 };

		Player_Damages damages = player.AddComponent<Player_Damages>();
		damages.Damage_Sound = Sound("player_hurt");
		damages.MessageWhenDied = diedMessage;
		damages.MSG_1 = Art("Textures/Messages/Died_1");
		damages.MSG_2 = Art("Textures/Messages/Died_2");

		MixingAnimations mixing = player.AddComponent<MixingAnimations>();
		mixing.ControllerPlayer = model.transform;
		mixing.BipLowerBody = lower.transform;
		mixing.BipUpperBody = upper.transform;
		mixing.LowerAnimationsNames = lowerClips;
		mixing.UpperAnimationsNames = upperClips;
		mixing.FullBodyAnimationsNames = new[] { "die", "ground_fall" };
		return player.transform;
	}
}
