using UnityEngine;
using System.Collections; //  ienumerator

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]

// PC Player agent
//----------------------------------------------------
[System.Serializable]
public partial class PC_Player : MonoBehaviour{
	//----------------------------------------------------
	// Porperteis

	public int Health = 100; // for position

	public bool StopThisPlayer = true; // option for block this player
	//----------------------------------------------------
	// Some status
	public bool MoveToTargetPosition; // find player position and run to it
	public bool LookToTheTarget; // Rotate to the guestion
	public bool CheckToTheNearEnemy = false; // Check near bidding's role
	public bool StartMoving; // start move to the todes point
	
	//----------------------------------------------------
	// current position
	public Transform Target = null; // You can give main player position or enemy's
	public Vector3 MovingToThePosition = new Vector3(0,0,0);

	public float ShootingRate = 0.2f; // time between fire's
	public int CheckEnemyNear = 3; // radius for finding near enemies

	public float Speed = 4;
	public int Turn = 10;
	public float gravity = 20;
	public float DistanceToStop = 5;

	
	//----------------------------------------------------
	// Particle effects
	public Transform Blood;

	// Shoot systeam. need for rotate persoj	
	public Transform WeaponsHandel;
	public Transform SVDPointer;// For shooting laser when Player try to get main player
	public Transform ShootingGunFire;
	public Transform ShootingSVDFire;

	//----------------------------------------------------
	// Some conditions
	public bool Stand;
	public bool Shoot;
	public bool Died;
	public bool UnderAttack;

	//----------------------------------------------------
	// Audio Effects
	public AudioClip Sound_Shooting;
	
	//----------------------------------------------------
	// Private var
	private float FireRate;

	//----------------------------------------------------
	// Animation Clips
	private string currentAnimation = "SVD_stand";
	private string SVD_Stand = "SVD_stand";
	private string SVD_Shoot = "SVD_shoot";
	private string SVD_Run = "run";
	private string SVD_Reload = "SVD_reload";
	private string Die = "die";

	private bool PlayerDied;

	private Vector3 targetPoint = new Vector3(0,0,0);

	//----------------------------------------------------
	// Start
	public void Start (){
		currentAnimation = SVD_Stand;
		// The name gets a random suffix from 1 to 4999. It can collide with another soldier's
		// name.
		transform.name = "PC_Soilder" + Random.Range(1,5000);  // give random name
	}
	
	
	//----------------------------------------------------
	// Update
	//----------------------------------------------------
	public void Update(){
	  // A soldier acts only when it is released, the game is running, and it is alive.
	  if(StopThisPlayer == false && GamePlay.StopGame == false && PlayerDied == false && Health > 0 ){
		// --------------------------------------
		// config
		if( MoveToTargetPosition || LookToTheTarget ){
		  // A Target transform takes priority over MovingToThePosition.
		  if(Target != null){ // Check current target
		    targetPoint = Target.position;
		  } else {
		    targetPoint = MovingToThePosition;
		  }

		}

		// --------------------------------------
		if( StartMoving || LookToTheTarget ) LookToTheTargetPosition();
		// The states are checked in priority order Stand, StartMoving, Shoot, Died, so Died is
		// reached only when the other three are false.
		if( Stand ){
		  currentAnimation = SVD_Stand;
		} else {
		  if( StartMoving ){
		    currentAnimation = SVD_Run;
		    MoveCharacter();
		  } else{
		    if( Shoot ){
		      currentAnimation = SVD_Shoot;
		      MachineGun();
		    } else {
	          if( Died ){
   	            currentAnimation = Die;
		        // PlayerDied stops all later updates, so the death animation plays once.
		        animation.Play(currentAnimation);
		        PlayerDied = true;
	          }
		    }

		  }
		}

		if( CheckToTheNearEnemy ) CheckForTheEnemy();

		// CrossFade runs only when the wanted clip is not already playing, which avoids restarting
		// it every frame.
		if(animation.IsPlaying(currentAnimation) == false) animation.CrossFade(currentAnimation,0.3f);
	  }
	}

	//----------------------------------------------------
	// Find near bidding
	//----------------------------------------------------
    public void CheckForTheEnemy() {
      var objectsInRange = Physics.OverlapSphere(transform.position, CheckEnemyNear);
      foreach (Collider col in objectsInRange){
        if (col){
	  	  // Only the first collider tagged enemy is taken while Target is null. Scanning stops
	  	  // after that.
	  	  if((col.tag == "enemy") && (Target == null)) {
		    Target = col.collider.transform;
		    LookToTheTarget = true;
		    Shoot = true;
		    Stand = false;
			CheckToTheNearEnemy = false;
		  }
        }
	  }
	}

	//----------------------------------------------------
	// Look to the Target & Move
	//----------------------------------------------------
	public void MoveCharacter() {
	  currentAnimation = SVD_Run;
	  // calculate local direction to target  
      transform.position = Vector3.MoveTowards(transform.position, targetPoint,Speed * Time.deltaTime);
	  // near to the target point
	  if( Vector3.Distance(transform.position, targetPoint) < DistanceToStop ){
		// Movement stops within DistanceToStop, which is 5 by default, so the soldier halts short
		// of the point.
		StartMoving = false;
        currentAnimation = SVD_Stand; 
	  }
	}

	//----------------------------------------------------
	// Rotate
	//----------------------------------------------------
	public void LookToTheTargetPosition() {
	  // If targetPoint equals the current position, the look direction is zero.
	  var targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);    
	  transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * Turn);

	  Quaternion rotation = transform.rotation;
	  // Zeroing the x and z components of the quaternion keeps the soldier upright, since it then
	  // turns only around the up axis. The rotation is not renormalised.
	  rotation.x = 0; // do not fall
	  transform.rotation = rotation;
	  rotation = transform.rotation;
	  rotation.z = 0; // do not fall
	  transform.rotation = rotation;
	}
}
