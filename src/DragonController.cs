/*
 * Drives a boss that loops through three phases: it flies to one of four waypoints, stands facing
 * the player while an attack timer runs, then plays a fire animation before picking another
 * waypoint. Update and MoveCharacter pass control between phases through the MoveToPosition and
 * StartAttacking flags and the two timers. LookToTheTargetPosition turns the dragon toward
 * targetPoint each frame. GetDamage lowers Health and resizes the GUITexture bar; when Health
 * reaches zero, or whenever StartMoving is off, the dragon flies to EndPostion and deactivates
 * itself.
 */
using UnityEngine;
[System.Serializable]
public class DragonController : MonoBehaviour{
	public int Health=700;
	public GUITexture GUIBlood;
	public bool MoveToPosition;
	public bool StartAttacking;
	public bool StartMoving;
	public Transform Blood;
	public Transform FireBallEffect;
	private Transform Target;
	public Vector3 MovingToThePosition=new Vector3(0,0,0);
	public Transform Position1;
	public Transform Position2;
	public Transform Position3;
	public Transform Position4;
	public Transform EndPostion;
	public float DistanceToStop=2.0f;
	public float Speed=4.0f;
	public int Turn=10;
	public float MovingRate=5.0f;
	public float FireRate=5.0f;
	public AudioClip Sound_Move;
	public AudioClip Sound_Dragon_Intro;
	private float AttackingTimer;
	private float MovingTimer;
	private string Stand="stand";
	private string Fly="fly";
	private string Shoot="fire";
	private string Damage="damage";
	private string CurrentAnimation=string.Empty;
	private Vector3 targetPoint=new Vector3(0,0,0);
	public void Start(){
		Target=GameObject.FindWithTag("Player").transform;
		targetPoint=Position1.position;
		CurrentAnimation=Stand;
		// The bar width is half of Health in pixels, so the starting 700 gives a 350-pixel bar.
		var barWidth=(Health/2);
		var guiPixelInset=GUIBlood.pixelInset;
		guiPixelInset.width=barWidth;
		GUIBlood.pixelInset=guiPixelInset;
		audio.clip=Sound_Dragon_Intro;
		audio.Play();
	}
	public void Update(){
		if(!GamePlay.StopGame){
			if(StartMoving && Health>0){
				if(MoveToPosition && !StartAttacking) MoveCharacter();
				if(StartAttacking){
					targetPoint=Target.position;
					// The shoot animation starts FireRate seconds after arrival, and MovingRate
					// seconds after that the waypoint choice below can run.
					if(Time.time>AttackingTimer){
						CurrentAnimation=Shoot;
						StartAttacking=false;
						MovingTimer=Time.time+MovingRate;
					}
				}
				if(Time.time>MovingTimer && !MoveToPosition && !StartAttacking){
					// The integer overload excludes the maximum, so this yields 1 to 4, one value
					// per waypoint.
					var randomPosition=Random.Range(1,5);
					if(randomPosition==1) targetPoint=Position1.position;
					else if(randomPosition==2) targetPoint=Position2.position;
					else if(randomPosition==3) targetPoint=Position3.position;
					else if(randomPosition==4) targetPoint=Position4.position;
					MoveToPosition=true;
					audio.clip=Sound_Move;
					audio.Play();
				}
				LookToTheTargetPosition();
				if(!animation.IsPlaying(CurrentAnimation))animation.CrossFade(CurrentAnimation,0.3f);
			}else{
				// This branch runs whenever StartMoving is false or Health is zero or below; the
				// dragon heads for EndPostion and is disabled once within DistanceToStop of it.
				targetPoint=EndPostion.position;
				if(!animation.IsPlaying(Fly))animation.CrossFade(Fly,0.3f);
				LookToTheTargetPosition();
				transform.position=Vector3.MoveTowards(transform.position,targetPoint,Speed*Time.deltaTime);
				if(Vector3.Distance(transform.position,targetPoint)<DistanceToStop) gameObject.SetActive(false);
			}
		}
	}
	public void MoveCharacter(){
		CurrentAnimation=Fly;
		transform.position=Vector3.MoveTowards(transform.position,targetPoint,Speed*Time.deltaTime);
		// Arrival switches to the attacking phase, and AttackingTimer decides when Update starts
		// the shoot animation.
		if(Vector3.Distance(transform.position,targetPoint)<DistanceToStop){
			CurrentAnimation=Stand;
			MoveToPosition=false;
			StartAttacking=true;
			AttackingTimer=Time.time+FireRate;
		}
	}
	public void LookToTheTargetPosition(){
		var rotation=Quaternion.LookRotation(targetPoint-transform.position,Vector3.up);
		transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*Turn);
		var quaternion=transform.rotation;
		// Zeroing the x and z components keeps the turn about the vertical axis, so the dragon
		// does not tilt up or down toward the target.
		quaternion.x=0;
		transform.rotation=quaternion;
		quaternion=transform.rotation;
		quaternion.z=0;
		transform.rotation=quaternion;
	}
	public void FireBall(){
		var FX=(Transform)Instantiate(FireBallEffect,transform.Find("FirePoint").transform.position,Quaternion.identity);
		var direction=Target.position-transform.Find("FirePoint").transform.position;
		// The force scales with the offset, so a player twice as far away gets a fireball pushed
		// twice as hard.
		FX.rigidbody.AddForce(direction*60);
		CurrentAnimation=Stand;
	}
	public void GetDamage(UnityScript.Lang.Array ArrayInfo){
		// Element 0 must parse as an integer damage amount; int.Parse throws on anything else.
		var damage=int.Parse(ArrayInfo[0].ToString());
		var source=ArrayInfo[1].ToString();
		Health-=damage;
		var barWidth=(Health/2);
		var guiPixelInset=GUIBlood.pixelInset;
		guiPixelInset.width=barWidth;
		GUIBlood.pixelInset=guiPixelInset;
	}
}
