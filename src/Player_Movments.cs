/*
 * Runs a first-person player each frame through two animation-state strings, Movement_Legs and
 * Movement_Upper, which are the state the methods share. While the game and player are not
 * stopped, Update first ends finished upper-body actions through CheckIfMovementDone. It then
 * calls Moving, which writes both strings while it moves the CharacterController, handles jumping,
 * crouching and fall damage, and turns the body. Afterwards Update plays footstep audio and the
 * leg, upper-body and weapon clips that the strings name. ExceptTheseAnimations keeps movement
 * from overwriting an upper-body action that is still playing. Start must run first: it stores the
 * standing height, centre and slope limit that crouching later restores.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player_Movments : MonoBehaviour
{
	public Transform ControllerPlayer;
	public Camera HeadCamera;
	public Transform WeaponsHandel;
	public string BipHeadName = "Bip001 Head";
	public AudioClip Run_Sound;
	public AudioClip Walk_Sound;
	public AudioClip Die_Sound;
	public Animations_Names AnimationsNames = new Animations_Names();
	public float speed = 6;
	public float jumpSpeed = 20;
	public float gravity = 20;
	public int DamageWhenHeighMore = -4;
	public bool StopMovement;
	public string Movement_Legs = "stand";
	public string Movement_Upper = "stand";
	public int Damage = 15;
	public int sensitivityX = 10;
	private float CrouchHeight = 1.3F;
	private float Crouch_Controller_center_y = 0.6F;
	private int Slope = 45;
	/// <summary>
	/// Local y saved when a crouch begins; standing up or jumping out of the crouch puts it back.
	/// </summary>
	private float PlayerY;
	/// <summary>
	/// Standing height and centre y, read once in Start; a stand-up counts as finished when the
	/// height grows back to this value.
	/// </summary>
	private float HeightOFController;
	private float Controller_center_y;
	/// <summary>
	/// Set when LeftControl is released while crouched; while it stays set, Moving grows the
	/// controller by one step each frame.
	/// </summary>
	private bool StandingUp;
	private bool AmJumpping;
	private bool ImMoving;
	private bool ImCrouchStanding;
	private float lastYTravelDistance;
	private float lastYPosition;
	private float fallHeight;
	private Vector3 moveDirection = Vector3.zero;
	private string WeaponAnimation = string.Empty;
	
	public virtual void Start()
	{
		Screen.lockCursor = true;
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		HeightOFController = controller.height;
		Controller_center_y = controller.center.y;
		// The cast truncates, so a slope limit of 45.7 is stored as 45.
		Slope = (int)controller.slopeLimit;
		// pixelInset is a Rect struct, so each edit copies it, changes one field and assigns it
		// back; this is done once for width and once for height.
		Rect inset = GameObject.Find("Blood_Screen").guiTexture.pixelInset;
		inset.width = Screen.width;
		GameObject.Find("Blood_Screen").guiTexture.pixelInset = inset;
		inset = GameObject.Find("Blood_Screen").guiTexture.pixelInset;
		inset.height = Screen.height;
		GameObject.Find("Blood_Screen").guiTexture.pixelInset = inset;
	}
	
	public virtual void Update()
	{
		if ((!GamePlay.StopGame && !GamePlay.StopPlayer))
		{
			if (!ExceptTheseAnimations())
			{
				// Started on every frame that a one-off action plays. For FallToGround, each
				// started coroutine waits out the clip on its own, so several can be pending and
				// each one resets to Stand.
				StartCoroutine(CheckIfMovementDone());
			}
			else
			{
				Movement_Upper = AnimationsNames.Stand;
			}
			// When no clip at all is playing, the legs fall back to Stand.
			if ((!ControllerPlayer.animation.isPlaying))
			{
				Movement_Legs = AnimationsNames.Stand;
			}
			Moving();
			if (((Movement_Legs == AnimationsNames.Run) || (Movement_Legs == AnimationsNames.Walk)))
			{
				// A clip is chosen only when nothing is playing, so switching between walk and run
				// changes the sound only after the current clip ends.
				if ((!audio.isPlaying))
				{
					if ((Movement_Legs == AnimationsNames.Run))
					{
						audio.clip = Run_Sound;
					}
					else
					{
						audio.clip = Walk_Sound;
					}
					audio.Play();
				}
			}
			// Indexing returns null for an unknown state name, so the code cross-fades only to leg
			// clips that exist, blending over 0.1 s.
			if (!ControllerPlayer.animation.IsPlaying(Movement_Legs) && ControllerPlayer.animation[Movement_Legs])
			{
				ControllerPlayer.animation.CrossFade(Movement_Legs, 0.1F);
			}
			if ((Movement_Upper == AnimationsNames.Shoot))
			{
				WeaponAnimation = "shoot";
			}
			else
			{
				WeaponAnimation = AnimationsNames.Stand;
			}
			// Upper-body clips are named by weapon, as WeaponName, then "_", then Movement_Upper;
			// weapon W in state S plays clip W_S. A state with no such clip drops to Stand, except
			// Died and FallToGround.
			if ((!ControllerPlayer.animation[((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName + "_" + Movement_Upper] && ((Movement_Upper != AnimationsNames.Died) && (Movement_Upper != AnimationsNames.FallToGround))))
			{
				Movement_Upper = AnimationsNames.Stand;
			}
			if ((ControllerPlayer.animation[((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName + "_" + Movement_Upper] || (Movement_Upper == AnimationsNames.FallToGround)))
			{
				// FallToGround is the only upper state played without the weapon prefix.
				if ((Movement_Upper == AnimationsNames.FallToGround))
				{
					if ((!ControllerPlayer.animation.IsPlaying(Movement_Upper)))
					{
						ControllerPlayer.animation.Play(Movement_Upper);
					}
				}
				else
				{
					if ((!ControllerPlayer.animation.IsPlaying(((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName + "_" + Movement_Upper)))
					{
						ControllerPlayer.animation.Play(((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName + "_" + Movement_Upper);
					}
				}
			}
			// The weapon model is the child of WeaponsHandel named after the current weapon; it
			// plays "shoot" while shooting and the Stand clip otherwise, but only if it has that
			// clip.
			if ((WeaponsHandel.transform.Find(((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName).animation[WeaponAnimation] && (!WeaponsHandel.transform.Find(((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName).animation.IsPlaying(WeaponAnimation))))
			{
				WeaponsHandel.transform.Find(((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName).animation.Play(WeaponAnimation);
			}
		}
	}
	
	public virtual void Moving()
	{
		bool _die = false;
		// Falling below y = -50 sends 2000 damage upward and skips all movement for this frame.
		if ((this.transform.position.y < -50))
		{
			this.transform.SendMessageUpwards("GetDamage", 2000);
			_die = true;
		}
		// Movement also stops while Player_Damages reports a hit in progress.
		if ((!_die && !((Player_Damages)GetComponent(typeof(Player_Damages))).Hitting))
		{
			if (AmJumpping)
			{
				Movement_Legs = AnimationsNames.Jumpping;
				if (ExceptTheseAnimations())
				{
					Movement_Upper = AnimationsNames.Jumpping;
				}
			}
			CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
			// Input is read only on the ground, so in the air moveDirection keeps its horizontal
			// speed and only gravity changes y.
			if (controller.isGrounded)
			{
				moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
				moveDirection = this.transform.TransformDirection(moveDirection);
				moveDirection *= speed;
				// Touching the ground ends the jump state from the frame before.
				if (AmJumpping)
				{
					Movement_Legs = AnimationsNames.Stand;
					if (ExceptTheseAnimations())
					{
						Movement_Upper = AnimationsNames.Stand;
					}
					AmJumpping = false;
				}
				if (Input.GetButtonDown("Jump"))
				{
					AmJumpping = true;
					moveDirection.y = jumpSpeed;
					Movement_Legs = AnimationsNames.Jumpping;
					if (ExceptTheseAnimations())
					{
						Movement_Upper = AnimationsNames.Jumpping;
					}
					// Jumping out of a crouch restores height, y, center and slope limit at once.
					if (ImCrouchStanding)
					{
						Vector3 position = this.transform.localPosition;
						position.y = PlayerY;
						this.transform.localPosition = position;
						Vector3 center = controller.center;
						center.y = Controller_center_y;
						controller.center = center;
						controller.height = HeightOFController;
						controller.slopeLimit = Slope;
						StandingUp = false;
						// Jumping out of a crouch resets speed to walking speed, 4.
						speed = 4;
						ImCrouchStanding = false;
					}
				}
				if ((!AmJumpping && Input.GetKeyDown(KeyCode.LeftControl)))
				{
					// A crouch can start only from full height, so pressing LeftControl again
					// during a stand-up does nothing.
					if ((controller.height == HeightOFController))
					{
						PlayerY = this.transform.localPosition.y;
						controller.height = CrouchHeight;
						Vector3 center = controller.center;
						center.y = Crouch_Controller_center_y;
						controller.center = center;
						controller.slopeLimit = 10;
						speed = 1.5F;
						ImCrouchStanding = true;
						Movement_Legs = AnimationsNames.Stand_Crouch;
						if (ExceptTheseAnimations())
						{
							Movement_Upper = AnimationsNames.Stand_Crouch;
						}
						((MouseLook)this.transform.Find("RotationController").GetComponent(typeof(MouseLook))).minimumY = -20;
					}
				}
				// fallHeight is the net height change in the air, negative for a drop; with the
				// default -4, a drop of 4 units or more deals damage of twice the drop, e.g. a
				// fall height of -6.3 gives RoundToInt(12.6) = 13.
				if (fallHeight <= DamageWhenHeighMore)
				{
					SendMessageUpwards("GetDamage", Mathf.RoundToInt(fallHeight * -1 * 2));
				}
				// fallHeight is cleared on every grounded frame, so each fall is measured only
				// from the last time the player was on the ground.
				fallHeight = 0;
			}
			// Travel is summed only while nothing is under the controller, up and down alike, so
			// jumping up and landing on the same spot sums to about 0.
			if (((controller.collisionFlags & CollisionFlags.Below) == 0))
			{
				lastYTravelDistance = (this.transform.position.y - lastYPosition);
				fallHeight += lastYTravelDistance;
			}
			lastYPosition = this.transform.position.y;
			if ((!AmJumpping && Input.GetKeyUp(KeyCode.LeftControl)))
			{
				// Releasing LeftControl matters only while the controller is below standing
				// height.
				if ((controller.height < HeightOFController))
				{
					StandingUp = true;
					Movement_Legs = AnimationsNames.Stand;
					if (ExceptTheseAnimations())
					{
						Movement_Upper = AnimationsNames.Stand;
					}
					((MouseLook)this.transform.Find("RotationController").GetComponent(typeof(MouseLook))).minimumY = -35;
				}
			}
			if (StandingUp)
			{
				if ((controller.height < HeightOFController))
				{
					// Growing 0.1 per frame from 1.3 reaches a standing height of 2 in about seven
					// frames, lifting the transform 0.01 each step so the player does not sink
					// into the floor.
					controller.height = (controller.height + 0.1F);
					Vector3 position = this.transform.localPosition;
					position.y = (this.transform.localPosition.y + 0.01F);
					this.transform.localPosition = position;
				}
				else
				{
					// At full height, height, y, centre and slope limit are set exactly; speed
					// keeps its crouch value until the next movement input changes it.
					Vector3 position = this.transform.localPosition;
					position.y = PlayerY;
					this.transform.localPosition = position;
					Vector3 center = controller.center;
					center.y = Controller_center_y;
					controller.center = center;
					controller.height = HeightOFController;
					controller.slopeLimit = Slope;
					StandingUp = false;
					ImCrouchStanding = false;
				}
			}
			// Gravity is subtracted every frame, even on the ground where y was just reset to 0,
			// so the controller keeps pressing down and isGrounded stays true.
			moveDirection.y = (moveDirection.y - (gravity * Time.deltaTime));
			controller.Move(moveDirection * Time.deltaTime);
			// ImMoving marks any directional input, so the Stand reset below runs once when input
			// stops and not every idle frame.
			if ((Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0))
			{
				if ((!AmJumpping))
				{
					if (ImCrouchStanding)
					{
						Movement_Legs = AnimationsNames.Walk_Crouch;
						if (ExceptTheseAnimations())
						{
							Movement_Upper = AnimationsNames.Walk_Crouch;
						}
					}
					else
					{
						// speed persists between frames: 6 while LeftShift is held, 4 when walking
						// and 1.5 when crouched. Pitch limits also change with the gait.
						if (Input.GetKey(KeyCode.LeftShift))
						{
							((MouseLook)this.transform.Find("RotationController").GetComponent(typeof(MouseLook))).minimumY = -30;
							Movement_Legs = AnimationsNames.Run;
							if (ExceptTheseAnimations())
							{
								Movement_Upper = AnimationsNames.Run;
							}
							speed = 6;
						}
						else
						{
							((MouseLook)this.transform.Find("RotationController").GetComponent(typeof(MouseLook))).minimumY = -35;
							Movement_Legs = AnimationsNames.Walk;
							if (ExceptTheseAnimations())
							{
								Movement_Upper = AnimationsNames.Walk;
							}
							speed = 4;
						}
					}
				}
				ImMoving = true;
			}
			else if (!AmJumpping && Input.GetKey(KeyCode.LeftControl))
			{
				// Crouching still, with no directional input.
				Movement_Legs = AnimationsNames.Stand_Crouch;
				if (ExceptTheseAnimations() && !ControllerPlayer.animation.isPlaying)
				{
					Movement_Upper = AnimationsNames.Stand_Crouch;
				}
			}
			else if (ImMoving)
			{
				ImMoving = false;
				Movement_Legs = AnimationsNames.Stand;
				if (ExceptTheseAnimations())
				{
					Movement_Upper = AnimationsNames.Stand;
				}
			}
			// Mouse X turns the body by sensitivityX degrees for each input unit, per frame, not
			// scaled by deltaTime.
			this.transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
	}
	
	/// <summary>
	/// True while the upper body plays none of the one-off actions (shooting, reloading, weapon up,
	/// getting hit, falling), so movement code may set Movement_Upper. False while one plays: it is
	/// then left alone, not cut short, until CheckIfMovementDone ends it.
	/// </summary>
	public virtual bool ExceptTheseAnimations()
	{
		if (Movement_Upper == AnimationsNames.FallToGround || Movement_Upper == AnimationsNames.Hit || Movement_Upper == AnimationsNames.WeaponUp || Movement_Upper == AnimationsNames.Shoot || Movement_Upper == AnimationsNames.Shoot_A || Movement_Upper == AnimationsNames.Shoot_B || Movement_Upper == AnimationsNames.Reload)
		{
			return false;
		}
		return true;
	}
	
	public virtual IEnumerator CheckIfMovementDone()
	{
		if (Movement_Upper == AnimationsNames.FallToGround)
		{
			// Waits 0.05 s less than the fall clip lasts, then returns both legs and upper body to
			// Stand.
			yield return new WaitForSeconds(ControllerPlayer.animation[Movement_Upper].length - 0.05F);
			Movement_Upper = AnimationsNames.Stand;
			Movement_Legs = AnimationsNames.Stand;
		}
		else
		{
			// This branch has no yield, so it runs at once when the coroutine starts. The action
			// ends once its clip time passes its length minus 0.04 s, and only while
			// Player_Shooting does not report the fire key held.
			if ((ControllerPlayer.animation[((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName + "_" + Movement_Upper] && !(ControllerPlayer.animation[((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName + "_" + Movement_Upper].time <= (ControllerPlayer.animation[((Player_Shooting)GetComponent(typeof(Player_Shooting))).WeaponName + "_" + Movement_Upper].length - 0.04F)) && !((Player_Shooting)GetComponent(typeof(Player_Shooting))).HoldKeyDown))
			{
				Movement_Upper = AnimationsNames.Stand;
			}
		}
	}
}
