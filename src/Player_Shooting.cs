/*
 * Turns mouse and key input into weapon actions for a player: melee strikes, two raycast guns, a
 * held-then-released grenade throw and a rocket launcher, plus reloading, sniper zoom and weapon
 * switching. Update starts a fresh Shooting coroutine on every frame the player may act, and that
 * coroutine picks one branch from the current input and the weapon in WeaponName. Ammo lives in
 * six-slot parallel arrays indexed by weapon slot, shared with the static
 * Switch_Weapons.Selected_Weapon index, and every ammo change rewrites the "Bullets" GUI text.
 * Zoom, reload and grenade exhaustion all change shared GUI objects, camera field of view and look
 * sensitivity, so the zoomed state must be undone before a reload.
 */
using System;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Player_Shooting : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Supplies the upper-body animation state (Movement_Upper), the head camera, look sensitivity
	/// and a second weapons root used to find fire points.
	/// </summary>
	public Player_Movments PlayerMovementScript;
	/// <summary>
	/// Its children must be named exactly like the entries of ListWeapponNemes, because weapons are
	/// looked up with Find(WeaponName) and StartWeapon activates children by name.
	/// </summary>
	public UnityEngine.Transform WeaponsHandel;
	public UnityEngine.Transform ShootingGunFire;
	public UnityEngine.Transform ShootingSVDFire;
	public string WeaponName = "";
	/// <summary>
	/// Set while the grenade button is held, so the press branch runs once and the release branch
	/// only after a press.
	/// </summary>
	public bool HoldKeyDown;
	public Body_Parts BodyParts = new Body_Parts();
	/// <summary>
	/// Parallel arrays indexed by slot: 1 knife, 2 single-shot gun, 3 automatic scoped gun, 4
	/// grenades, 5 rockets, going by the Shooting branches. ListWeapponBullets is the loaded count,
	/// ListWeapponStore the spare magazine count.
	/// </summary>
	public string[] ListWeapponNemes = new string[6];
	public int[] ListWeapponDamage = new int[6];
	public int[] ListWeapponBullets = new int[6];
	public int[] ListWeapponStore = new int[6];
	/// <summary>
	/// Full magazine and starting store per slot, copied in Start; Reloading refills to
	/// ListWeapponBulletsOrginal.
	/// </summary>
	public int[] ListWeapponBulletsOrginal = new int[6];
	public int[] ListWeapponStoreOrginal = new int[6];
	/// <summary>
	/// Both hold a Time.time value before which the next shot or strike is refused.
	/// </summary>
	private float FireRate;
	private float KnifeRate;
	
	public virtual void Start()
	{
		// Copies slots 1 to 5 only, so slot 0 of the Orginal arrays keeps its initial value.
		int counter = 1;
		while(counter <= ListWeapponNemes.Length - 1)
		{
			ListWeapponBulletsOrginal[counter] = ListWeapponBullets[counter];
			ListWeapponStoreOrginal[counter] = ListWeapponStore[counter];
			counter++;
		}
		
		// Slot 3 is the starting weapon, and the GUI shows "store/bullets", for example "4/30".
		WeaponName = ListWeapponNemes[3];
		UnityEngine.GameObject.Find("GUI_Player").transform.Find("Bullets").guiText.text = ListWeapponStore[3].ToString() + "/" + ListWeapponBullets[3].ToString();
	}
	
	public virtual void Update()
	{
		// Shooting and reloading are blocked while the game or player is stopped, while
		// Player_Damages reports a hit, and during weapon up/down, reload, death or fall
		// animations, so these states cannot be interrupted by fire.
		if (! GamePlay.StopGame && ! GamePlay.StopPlayer && ! ((Player_Damages) this.GetComponent(typeof(Player_Damages))).Hitting && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.WeaponUp && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.WeaponDown && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.Reload && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.Died && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.FallToGround)
		{
			// A new coroutine starts every eligible frame; each reads only that frame's input, and
			// any branch that yields finishes later while newer ones keep starting.
			StartCoroutine_Auto(Shooting());
			
			// Manual reload only for the two guns and only with a spare magazine left.
			if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.R))
				if (Switch_Weapons.Selected_Weapon == 2 || Switch_Weapons.Selected_Weapon == 3)
					if (ListWeapponStore[Switch_Weapons.Selected_Weapon] > 0)
						Reloading();
		}
	}
	
	public virtual System.Collections.IEnumerator Shooting()
	{
		// Releasing the right button toggles the scope, but only for slot 3.
		if (UnityEngine.Input.GetMouseButtonUp(1) && this.WeaponName == this.ListWeapponNemes[3])
			this.ZoomInOut();
		
		// The melee branch also checks that the animation is not already playing, so holding does
		// not restart it. The hit is tested 0.1 s after the swing starts.
		if (UnityEngine.Input.GetMouseButtonDown(0) && this.WeaponName == this.ListWeapponNemes[1] && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.Shoot_A)
		{
			this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Shoot_A;
			
			// Strikes are throttled to one per 0.2 s: a click at t = 5.0 sets KnifeRate to 5.2 and
			// raycasts at 5.1, and a click at 5.15 only sets the animation.
			if (! (UnityEngine.Time.time <= this.KnifeRate))
			{
				this.KnifeRate = UnityEngine.Time.time + 0.2f;
				yield return new UnityEngine.WaitForSeconds(0.1f);
				this.KillByKnife();
			}
		}
		else if (UnityEngine.Input.GetMouseButtonDown(1) && this.WeaponName == this.ListWeapponNemes[1] && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.Shoot_B)
		{
			this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Shoot_B;
			
			if (! (UnityEngine.Time.time <= this.KnifeRate))
			{
				this.KnifeRate = UnityEngine.Time.time + 0.2f;
				yield return new UnityEngine.WaitForSeconds(0.25f);
				this.KillByKnife();
			}
		}
		else if (UnityEngine.Input.GetMouseButtonDown(0) && this.WeaponName == this.ListWeapponNemes[2] && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.Shoot)
		{
			// Single-shot gun: one round per click, and an empty magazine triggers a reload after
			// 0.1 s if a spare magazine exists, otherwise a dry-fire sound.
			if (this.ListWeapponBullets[2] > 0)
			{
				this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Shoot;
				this.ListWeapponBullets[2] = this.ListWeapponBullets[2] - 1;
				// Shows spare magazines, then loaded rounds, e.g. "3/11".
				UnityEngine.GameObject.Find("Bullets").guiText.text = this.ListWeapponStore[2] + "/" + this.ListWeapponBullets[2];
				// The muzzle effect is parented to the fire point so it moves with the weapon.
				UnityEngine.Transform nShootingGunFire = ((UnityEngine.Transform) UnityEngine.Object.Instantiate(this.ShootingGunFire, this.PlayerMovementScript.WeaponsHandel.transform.Find(this.WeaponName).transform.Find("FirePoint").transform.position, UnityEngine.Quaternion.identity));
				nShootingGunFire.transform.parent = this.PlayerMovementScript.WeaponsHandel.transform.Find(this.WeaponName).transform.Find("FirePoint").transform;
				this.StartFire();
			}
			else if (this.ListWeapponStore[2] > 0)
			{
				yield return new UnityEngine.WaitForSeconds(0.1f);
				this.Reloading();
			}
			else
			{
				((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay("dryfire");
			}
		}
		else if (UnityEngine.Input.GetMouseButton(0) && this.WeaponName == this.ListWeapponNemes[3])
		{
			// Automatic gun fires while the button is held, but each shot is gated by FireRate; at
			// 60 fps roughly one frame in twelve fires.
			if (this.ListWeapponBullets[3] > 0)
			{
				this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Shoot;
				
				if (! (UnityEngine.Time.time <= this.FireRate))
				{
					this.ListWeapponBullets[3] = this.ListWeapponBullets[3] - 1;
					UnityEngine.GameObject.Find("Bullets").guiText.text = this.ListWeapponStore[3].ToString() + "/" + this.ListWeapponBullets[3].ToString();
					this.FireRate = UnityEngine.Time.time + 0.2f;
					
					// The muzzle effect is skipped while the scope overlay is shown, since the
					// player's weapon is hidden then.
					if (! UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.enabled)
					{
						UnityEngine.Transform nShootingFire = ((UnityEngine.Transform) UnityEngine.Object.Instantiate(this.ShootingSVDFire, this.PlayerMovementScript.WeaponsHandel.transform.Find(this.WeaponName).transform.Find("FirePoint").transform.position, UnityEngine.Quaternion.identity));
						nShootingFire.transform.parent = this.PlayerMovementScript.WeaponsHandel.transform.Find(this.WeaponName).transform.Find("FirePoint").transform;
					}
					this.StartFire();
				}
			}
			else if (this.ListWeapponStore[3] > 0)
			{
				// While the button stays held, consecutive frames can each queue this delayed
				// reload; one that runs after the refill finds the magazine full and does nothing,
				// unless a shot was fired in between.
				yield return new UnityEngine.WaitForSeconds(0.1f);
				this.Reloading();
			}
			else if (! (UnityEngine.Time.time <= this.FireRate))
			{
				// Dry-fire clicks are throttled by the same 0.2 s gate and skipped while the
				// weapon audio is still playing.
				this.FireRate = UnityEngine.Time.time + 0.2f;
				
				if (! this.WeaponsHandel.transform.Find(this.WeaponName).audio.isPlaying)
					((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay("dryfire");
			}
		}
		else if (UnityEngine.Input.GetMouseButton(0) && this.WeaponName == this.ListWeapponNemes[4] && ! this.HoldKeyDown)
		{
			// Pressing only starts the wind-up animation; nothing is thrown until release.
			this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Shoot_A;
			this.HoldKeyDown = true;
		}
		else if (UnityEngine.Input.GetMouseButtonUp(0) && this.WeaponName == this.ListWeapponNemes[4] && this.HoldKeyDown)
		{
			// Release plays the throw animation and spawns the grenade through ThrowGrenade.
			this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Shoot_B;
			this.HoldKeyDown = false;
			this.StartCoroutine_Auto(this.ThrowGrenade());
		}
		else if (UnityEngine.Input.GetMouseButtonDown(0) && this.WeaponName == this.ListWeapponNemes[5] && this.PlayerMovementScript.Movement_Upper != this.PlayerMovementScript.AnimationsNames.Shoot && this.ListWeapponBullets[5] > 0)
		{
			// Requires a loaded rocket. Child 0 of the weapon is hidden so the launcher looks
			// empty, and the GUI shows only the rocket count.
			this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Shoot;
			this.WeaponsHandel.transform.Find(this.WeaponName).transform.GetChild(0).renderer.enabled = false;
			this.ListWeapponBullets[5] = this.ListWeapponBullets[5] - 1;
			UnityEngine.GameObject.Find("Bullets").guiText.text = this.ListWeapponBullets[5].ToString();
			this.StartCoroutine_Auto(this.ThrowRPGMissile());
		}
	}
	
	public virtual System.Collections.IEnumerator ThrowRPGMissile()
	{
		// Smoke and the missile spawn at child 0 of the launcher; the missile faces the head
		// camera direction.
		UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Effects/RPGShootSmoke", typeof(UnityEngine.GameObject)), this.WeaponsHandel.transform.Find(this.WeaponName).transform.GetChild(0).transform.position, UnityEngine.Quaternion.identity);
		// ThrowingName and explosionDamage are handed to RPGExplosion, so the explosion knows its
		// source and uses slot 5's damage.
		UnityEngine.GameObject nRPGMissile = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Weapons/RPGMissile", typeof(UnityEngine.GameObject)), this.WeaponsHandel.transform.Find(this.WeaponName).transform.GetChild(0).transform.position, this.PlayerMovementScript.HeadCamera.transform.rotation));
		((RPGExplosion) nRPGMissile.GetComponent(typeof(RPGExplosion))).ThrowingName = this.transform.name;
		((RPGExplosion) nRPGMissile.GetComponent(typeof(RPGExplosion))).explosionDamage = this.ListWeapponDamage[5];
		// Pushed along the aim pointer's forward axis with force 2500.
		nRPGMissile.rigidbody.AddForce(this.PlayerMovementScript.HeadCamera.transform.Find("ShootPointer").transform.forward * 2500);
		((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay(this.PlayerMovementScript.AnimationsNames.Shoot);
		
		// With rockets left, reload plays after 0.5 s and the loaded rocket reappears 0.5 s later;
		// with none left child 0 stays hidden.
		if (this.ListWeapponBullets[5] > 0)
		{
			yield return new UnityEngine.WaitForSeconds(0.5f);
			
			this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Reload;
			
			yield return new UnityEngine.WaitForSeconds(0.5f);
			
			this.WeaponsHandel.transform.Find(this.WeaponName).transform.GetChild(0).renderer.enabled = true;
		}
	}
	
	public virtual System.Collections.IEnumerator ThrowGrenade()
	{
		// The 0.2 s delay lets the release animation play before the grenade appears.
		yield return new UnityEngine.WaitForSeconds(0.2f);
		
		// Spawns at the aim pointer and is pushed forward with force 600, much weaker than the
		// rocket.
		UnityEngine.GameObject nGrenade = ((UnityEngine.GameObject) UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Weapons/Grenade", typeof(UnityEngine.GameObject)), this.PlayerMovementScript.HeadCamera.transform.Find("ShootPointer").transform.position, UnityEngine.Quaternion.identity));
		((GrenadeExplosion) nGrenade.GetComponent(typeof(GrenadeExplosion))).ThrowingName = this.transform.name;
		((GrenadeExplosion) nGrenade.GetComponent(typeof(GrenadeExplosion))).explosionDamage = this.ListWeapponDamage[4];
		nGrenade.rigidbody.AddForce(this.PlayerMovementScript.HeadCamera.transform.Find("ShootPointer").transform.forward * 600);
		((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay(this.PlayerMovementScript.AnimationsNames.Shoot);
		// The count drops only after the throw, and the GUI shows it alone, without a store.
		this.ListWeapponBullets[4] = this.ListWeapponBullets[4] - 1;
		UnityEngine.GameObject.Find("Bullets").guiText.text = this.ListWeapponBullets[4].ToString();
		
		// After the last grenade the player is switched to slot 3.
		if (this.ListWeapponBullets[4] <= 0)
			this.StartWeapon(3);
	}
	
	public virtual void KillByKnife()
	{
		((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay(this.PlayerMovementScript.AnimationsNames.Shoot);
		// Casts from the aim pointer along its own forward axis, only 1 unit long, so only targets
		// within arm's reach are hit.
		UnityEngine.Vector3 ForwardDirection = this.PlayerMovementScript.HeadCamera.transform.Find("ShootPointer").transform.TransformDirection(new UnityEngine.Vector3(0, 0, 1));
		UnityEngine.RaycastHit HitBullet = default(UnityEngine.RaycastHit);
		
		// Only colliders tagged "enemy" are damaged; anything else is ignored without an effect.
		if (UnityEngine.Physics.Raycast(this.PlayerMovementScript.HeadCamera.transform.Find("ShootPointer").transform.position, ForwardDirection, out HitBullet, 1f) && HitBullet.collider.tag == "enemy")
		{
			// GetDamage receives an array of damage then the attacker's tag. Damage is taken from
			// Switch_Weapons.Selected_Weapon, not from WeaponName, so the two must agree.
			UnityScript.Lang.Array ThrowingFrom = new UnityScript.Lang.Array();
			ThrowingFrom.Add(this.ListWeapponDamage[Switch_Weapons.Selected_Weapon]);
			ThrowingFrom.Add(this.transform.tag);
			HitBullet.collider.transform.SendMessageUpwards("GetDamage", ThrowingFrom, UnityEngine.SendMessageOptions.DontRequireReceiver);
			UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load("Effects/Blood", typeof(UnityEngine.GameObject)), HitBullet.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, HitBullet.normal));
		}
	}
	
	public virtual void StartFire()
	{
		((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay(this.PlayerMovementScript.AnimationsNames.Shoot);
		// The direction comes from the head camera while the origin is the aim pointer, so shots
		// follow where the camera looks.
		UnityEngine.Vector3 ForwardDirection = this.PlayerMovementScript.HeadCamera.transform.TransformDirection(new UnityEngine.Vector3(0, 0, 1));
		UnityEngine.RaycastHit HitBullet = default(UnityEngine.RaycastHit);
		
		// The ray reaches 100 units. Enemy bodies and heads are damaged and bleed. Other surfaces
		// get smoke and a wall mark unless tagged Block, PCPlayer or Player.
		if (UnityEngine.Physics.Raycast(this.PlayerMovementScript.HeadCamera.transform.Find("ShootPointer").transform.position, ForwardDirection, out HitBullet, 100))
			if (HitBullet.collider.tag == "enemy" || HitBullet.collider.tag == "CharacterHead")
			{
				UnityScript.Lang.Array ThrowingFrom = new UnityScript.Lang.Array();
				ThrowingFrom.Add(this.ListWeapponDamage[Switch_Weapons.Selected_Weapon]);
				ThrowingFrom.Add(this.transform.tag);
				HitBullet.collider.transform.SendMessageUpwards("GetDamage", ThrowingFrom, UnityEngine.SendMessageOptions.DontRequireReceiver);
				UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load("Effects/Blood", typeof(UnityEngine.GameObject)), HitBullet.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, HitBullet.normal));
			}
			else if (HitBullet.collider.tag != "Block" && HitBullet.collider.tag != "PCPlayer" && HitBullet.collider.tag != "Player")
			{
				UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Effects/Smoke", typeof(UnityEngine.GameObject)), HitBullet.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, HitBullet.normal));
				UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("WallSights/WallSight", typeof(UnityEngine.GameObject)), HitBullet.point, UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, HitBullet.normal));
			}
	}
	
	public virtual void Reloading()
	{
		// Does nothing when the magazine is already full, which also keeps repeated calls from
		// using extra magazines.
		if (ListWeapponBullets[Switch_Weapons.Selected_Weapon] < ListWeapponBulletsOrginal[Switch_Weapons.Selected_Weapon])
		{
			// Leaves the zoomed view first, restoring the same sensitivity, cursor, GUI offset,
			// model visibility and field of view that ZoomInOut restores.
			if (UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.enabled)
			{
				this.PlayerMovementScript.sensitivityX = 10;
				((MouseLook) this.transform.Find("RotationController").GetComponent(typeof(MouseLook))).sensitivityY = 15;
				UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.enabled = false;
				UnityEngine.GameObject.Find("GUI_Player").transform.Find("Cursor").guiTexture.enabled = true;
				UnityEngine.Vector2 BulletsOffset = UnityEngine.GameObject.Find("GUI_Player").transform.Find("Bullets").guiText.pixelOffset;
				BulletsOffset.x = 205;
				UnityEngine.GameObject.Find("GUI_Player").transform.Find("Bullets").guiText.pixelOffset = BulletsOffset;
				this.ShowHidePlayer(true);
				this.PlayerMovementScript.HeadCamera.camera.fieldOfView = 60;
			}
			
			this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.Reload;
			((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay(this.PlayerMovementScript.AnimationsNames.Reload);
			// A reload uses one whole spare magazine and discards leftover rounds: 3 of 30 loaded
			// with 4 spares becomes 30 loaded with 3 spares, shown as "3/30".
			this.ListWeapponStore[Switch_Weapons.Selected_Weapon] = this.ListWeapponStore[Switch_Weapons.Selected_Weapon] - 1;
			this.ListWeapponBullets[Switch_Weapons.Selected_Weapon] = this.ListWeapponBulletsOrginal[Switch_Weapons.Selected_Weapon];
			UnityEngine.GameObject.Find("Bullets").guiText.text = this.ListWeapponStore[Switch_Weapons.Selected_Weapon].ToString() + "/" + this.ListWeapponBullets[Switch_Weapons.Selected_Weapon].ToString();
		}
	}
	
	public virtual void ZoomInOut()
	{
		// The scope texture's enabled flag is the zoom state, so each call toggles it.
		if (! UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.enabled)
		{
			UnityEngine.Vector2 BulletsOffset = UnityEngine.GameObject.Find("GUI_Player").transform.Find("Bullets").guiText.pixelOffset;
			// Moves the ammo text to the left edge while the scope covers the screen.
			BulletsOffset.x = 5;
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("Bullets").guiText.pixelOffset = BulletsOffset;
			this.PlayerMovementScript.sensitivityX = 2;
			((MouseLook) this.transform.Find("RotationController").GetComponent(typeof(MouseLook))).sensitivityY = 2;
			((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay("zoom");
			UnityEngine.Rect ScopeWidthInset = UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.pixelInset;
			// The scope overlay is stretched to the current screen size on each zoom, so
			// resolution changes are picked up.
			ScopeWidthInset.width = UnityEngine.Screen.width + 5;
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.pixelInset = ScopeWidthInset;
			UnityEngine.Rect ScopeHeightInset = UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.pixelInset;
			ScopeHeightInset.height = UnityEngine.Screen.height;
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.pixelInset = ScopeHeightInset;
			// Shows the scope and hides the crosshair and the player's own model, then halves the
			// field of view from 60 to 30, with sensitivity lowered to 2 for aiming.
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.enabled = true;
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("Cursor").guiTexture.enabled = false;
			this.ShowHidePlayer(false);
			this.PlayerMovementScript.HeadCamera.camera.fieldOfView = 30;
		}
		else
		{
			// Zooming out puts back the default GUI offset, sensitivities 10 and 15, crosshair and
			// field of view 60.
			UnityEngine.Vector2 BulletsOffset = UnityEngine.GameObject.Find("GUI_Player").transform.Find("Bullets").guiText.pixelOffset;
			BulletsOffset.x = 205;
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("Bullets").guiText.pixelOffset = BulletsOffset;
			this.PlayerMovementScript.sensitivityX = 10;
			((MouseLook) this.PlayerMovementScript.transform.Find("RotationController").GetComponent(typeof(MouseLook))).sensitivityY = 15;
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("SniperScope").guiTexture.enabled = false;
			UnityEngine.GameObject.Find("GUI_Player").transform.Find("Cursor").guiTexture.enabled = true;
			this.ShowHidePlayer(true);
			this.PlayerMovementScript.HeadCamera.camera.fieldOfView = 60;
		}
	}
	
	public virtual void StartWeapon(int WeaponIndex)
	{
		// Updates the static selection and Switch_Weapons' NumberEntered so both scripts agree on
		// the active slot.
		Switch_Weapons.Selected_Weapon = WeaponIndex;
		((Switch_Weapons) this.WeaponsHandel.GetComponent(typeof(Switch_Weapons))).NumberEntered = WeaponIndex;
		this.WeaponName = this.ListWeapponNemes[WeaponIndex];
		
		// Activates only the child whose name matches the new weapon and deactivates every other
		// child.
		int counter = 0;
		while (true)
		{
			if (counter > this.WeaponsHandel.transform.childCount - 1)
				break;
			
			if (this.WeaponsHandel.transform.GetChild(counter).name == this.WeaponName)
				this.WeaponsHandel.transform.GetChild(counter).gameObject.SetActive(true);
			else
				this.WeaponsHandel.transform.GetChild(counter).gameObject.SetActive(false);
			
			counter++;
		}
		
		// The WeaponUp animation also blocks firing in Update until it changes. The weapon icon is
		// set from Switch_Weapons.GUI_Weapon_3.
		this.PlayerMovementScript.Damage = this.ListWeapponDamage[WeaponIndex];
		this.PlayerMovementScript.Movement_Upper = this.PlayerMovementScript.AnimationsNames.WeaponUp;
		UnityEngine.GameObject.Find("Bullets").guiText.text = this.ListWeapponStore[WeaponIndex].ToString() + "/" + this.ListWeapponBullets[WeaponIndex].ToString();
		UnityEngine.GameObject.Find("Bullets").guiText.enabled = true;
		UnityEngine.GameObject.Find("Weapons").guiTexture.texture = ((Switch_Weapons) this.WeaponsHandel.GetComponent(typeof(Switch_Weapons))).GUI_Weapon_3;
		((WeaponsSounds) this.WeaponsHandel.transform.Find(this.WeaponName).GetComponent(typeof(WeaponsSounds))).AudioPlay(this.PlayerMovementScript.AnimationsNames.WeaponUp);
	}
	
	public virtual void ShowHidePlayer(bool State)
	{
		// Used while zoomed so the player's own body, head, weapon and hands do not cover the
		// scope view.
		this.BodyParts.Body.renderer.enabled = State;
		this.BodyParts.Head.renderer.enabled = State;
		this.WeaponsHandel.transform.Find(this.WeaponName).renderer.enabled = State;
		
		int counter = 0;
		while (true)
		{
			if (counter > this.WeaponsHandel.transform.Find(this.WeaponName).transform.childCount - 1)
				break;
			
			// Children without a renderer are skipped, because setting enabled on them would fail.
			if (this.WeaponsHandel.transform.Find(this.WeaponName).transform.GetChild(counter).renderer)
				this.WeaponsHandel.transform.Find(this.WeaponName).transform.GetChild(counter).renderer.enabled = State;
			
			counter++;
		}
		
		// Hands are optional in Body_Parts and are toggled only when assigned.
		if (this.BodyParts.RightHand != null)
			this.BodyParts.RightHand.renderer.enabled = State;
		
		if (this.BodyParts.LeftHand != null)
			this.BodyParts.LeftHand.renderer.enabled = State;
	}
}
