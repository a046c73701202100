/*
 * Moves an enemy toward a set point, or toward a player once it has found one, and attacks when
 * within DistanceToStop. While there is no Target, CheckForTheEnemy scans nearby colliders each
 * frame and claims the closest player not already under attack, flagging PC_Player targets so
 * other enemies skip them. Update sets targetPoint from Target or from MovingToThePosition, and
 * MoveCharacter walks there and sets StartAttaking on arrival. After that, Attacking is called
 * while the target is in range, and MoveCharacter chases again when it moves off.
 */
using UnityEngine;
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]
[System.Serializable]
public partial class EnemyController : MonoBehaviour{
	public int Health=100;
	public bool MoveToPosition;
	public bool StartMoving;
	public Transform Blood;
	public Transform Target;
	public Vector3 MovingToThePosition=new Vector3(0,0,0);
	public float Speed=4.0f;
	public int Turn=10;
	public float gravity=20.0f;
	public int CheckEnemyNear=10;
	public float DistanceToStop=5.0f;
	public float AttackngRate=1.0f;
	public int DamagePower=100;
	public float MovingRateAfterAttack=3.0f;
	public AudioClip Sound_Attack;
	public AudioClip Sound_Die;
	private bool StartAttaking;
	private float AttackingTimer;
	private float MovingTimer;
	private Vector3 targetPoint=new Vector3(0,0,0);
	private string Stand="stand";
	private string Run="run";
	private string Shoot="shoot";
	private string Die="die";
	private string CurrentAnimation=string.Empty;
	public void Start(){
		CurrentAnimation=Stand;
	}
	public void Update(){
		if(!GamePlay.StopGame){
			// Falls back to the stand animation whenever the last clip has finished, such as after
			// an attack or death clip.
			if(!animation.isPlaying) CurrentAnimation=Stand;
			if(Health>0 && StartMoving){
				if(Target!=null) targetPoint=Target.position;
				else if(MoveToPosition)	targetPoint=MovingToThePosition;
				if(Target==null)CheckForTheEnemy();
				// Once StartAttaking is set, this branch no longer handles a target, and the block
				// below takes over the chase.
				if(MoveToPosition || (Target!=null && !StartAttaking)){
					LookToTheTargetPosition();
					MoveCharacter();
				}
			}
			if(Target!=null && StartAttaking){
				LookToTheTargetPosition();
				// The distance is measured to targetPoint, which is refreshed from Target only
				// while Health is above zero and StartMoving is set.
				if(Vector3.Distance(transform.position,targetPoint)<DistanceToStop) Attacking();
				else MoveCharacter();
			}
			if(StartMoving && Target==null && Time.time>MovingTimer)
				MovingTimer=Time.time+MovingRateAfterAttack;
			if(!animation.IsPlaying(CurrentAnimation))animation.CrossFade(CurrentAnimation,0.3f);
		}
	}
	public void MoveCharacter(){
		CurrentAnimation=Run;
		transform.position=Vector3.MoveTowards(transform.position,targetPoint,Speed*Time.deltaTime);
		if(Vector3.Distance(transform.position,targetPoint)<DistanceToStop){
			StartAttaking=true;
			MoveToPosition=false;
			CurrentAnimation=Stand;
		}
	}
	public void Scratch(){
		// Sends DamagePower as a bare int to the target or its parents; with DontRequireReceiver,
		// nothing fails if no GetDamage receiver exists.
		if(Target!=null)Target.SendMessageUpwards("GetDamage",DamagePower,SendMessageOptions.DontRequireReceiver);
	}
	public void LookToTheTargetPosition(){
		var rotation=Quaternion.LookRotation(targetPoint-transform.position,Vector3.up);
		transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*Turn);
		var quaternion=transform.rotation;
		quaternion.x=0;
		transform.rotation=quaternion;
		quaternion=transform.rotation;
		quaternion.z=0;
		transform.rotation=quaternion;
	}
	public void CheckForTheEnemy(){
		var hitColliders=Physics.OverlapSphere(transform.position,CheckEnemyNear);
		Transform theTarget=null;
		// The value 1000 serves as an upper bound; every hit inside CheckEnemyNear is closer, so
		// the nearest eligible player wins.
		float distance=1000;
		foreach(var hitCollider in hitColliders){
			if (!hitCollider)continue;
			if(hitCollider.tag =="PCPlayer" || hitCollider.tag =="Player"){
				if(Vector3.Distance(transform.position,hitCollider.transform.position)<distance){
					var isUnderAttack=false;
					// Only PCPlayer-tagged colliders are checked for UnderAttack, so Player-tagged
					// ones are always eligible.
					if(hitCollider.tag=="PCPlayer") isUnderAttack=((PC_Player)hitCollider.collider.GetComponent(typeof(PC_Player))).UnderAttack;
					if(!isUnderAttack){
						theTarget=hitCollider.transform;
						distance=Vector3.Distance(transform.position,hitCollider.transform.position);
					}
				}
			}
		}
		if(theTarget!=null){
			Target=theTarget;
			// Claiming the target here makes later scans by other enemies pass over this
			// PC_Player.
			if(theTarget.tag=="PCPlayer") ((PC_Player)theTarget.GetComponent(typeof(PC_Player))).UnderAttack=true;
			StartMoving=true;
			// Clearing MoveToPosition lets the chase of Target replace travel to
			// MovingToThePosition.
			MoveToPosition=false;
		}
	}
}
