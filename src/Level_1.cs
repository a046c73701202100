/*
 * Runs a scripted two-part battle as a step machine driven from Update. CutScene_1 is called every
 * frame while Cut1_Active; when its fight ends it sets Cut2_Active, and from then on Update starts
 * a fresh CutScene_2 coroutine every frame. Both cut scenes and HideGate_2 share Level_Steps, and
 * each cut resets it to 0 when it finishes. Most steps wait for a condition polled each frame:
 * player distance, empty groups, the spawner's Count, or a soldier's or the dragon's Health.
 */
using UnityEngine;

[System.Serializable]
public class Level_1 : MonoBehaviour{
	//----------------------------------------------------
	// Main Player
	public Transform MainPlayer;
	// Content Container
	public Transform EnemiesContainer;
	/// <summary>
	/// Enemies and soldiers are reparented here from their group objects so the cut scenes can
	/// command them together; an empty EnemiesContainer is part of each cut's finishing check.
	/// </summary>
	public Transform SoildersContainer;
	//
	public Transform Cameras;
	
	//----------------------------------------------------
	// True Game Steps
	public int Level_Steps;
	
	//----------------------------------------------------
	// Cut 1
 	public bool Cut1_Active = true;
	/// <summary>
	/// Needs at least three children: children 0 and 1 carry particle emitters that are switched
	/// off, and child 2 is destroyed before the gate itself goes 2.5 seconds later.
	/// </summary>
	public GameObject Gat_1;
	public Transform Cut1_Start;

	public Transform Block_1;
	public Transform Block_2;

	// First Enemies Cut Cene
	public Transform EnemiesGroups_1;
	public Transform Cut1_GenerateEnemy; 	// Launch Enemies Creater
	public Transform Cut1_Enemy_1;			// Make first enemy kil first soilder
	// Player Support
	public Transform SoildersGroups_1;
	public Transform Cut1_Soilder_1;		// => Die
	public Transform Cut1_Soilder_2;
	public Transform Cut1_Soilder_3;
	public Transform Cut1_Soilder_4;

	//----------------------------------------------------
	// Cut 2
	public bool Cut2_Active = false;
	public Transform ShowThewall; // Trigger Position

	// First Enemies Cut Cene
	public Transform EnemiesGroups_2;
	public Transform Cut2_GenerateEnemy; 	// Launch Enemies Creater
	// Player Support
	public Transform SoildersGroups_2;

	// Dragon
	public GameObject Gat_2;
	public GameObject Dragon;
	public Transform Block_3;

	//----------------------------------------------------
	// Audio
	public AudioClip Sound_Gate_Close;
	public AudioClip Sound_Plan;
	//Audio cut 1
 	public Transform SoundLayer_Alert;
	public Transform SoundLayer_War;

	//----------------------------------------------------
	// Scripts
	private float _timer;
	/// <summary>
	/// Found once in Start; every ShowMessage call in the cut scenes goes through it.
	/// </summary>
	private Message AppearMessage;

	//----------------------------------------------------
	// Start
	//----------------------------------------------------
	public void Start (){
	  Level_Steps = 0;
	  // Start must run before Update uses AppearMessage; the lookup needs an object named GUI with
	  // a Text_Message child carrying a Message component.
	  AppearMessage = GameObject.Find("GUI").transform.Find("Text_Message").GetComponent("Message") as Message;
	  Screen.lockCursor = false;
	}

	/// <summary>
	/// CutScene_1 is a plain method, while CutScene_2 is a coroutine started anew each frame; most
	/// of those runs end without yielding, and only the step-1 wait keeps a run alive across
	/// frames.
	/// </summary>
	public void Update(){
	  if(!GamePlay.StopGame){
		if(Cut1_Active){
		  CutScene_1();
		}
		else{
		  if(Cut2_Active) StartCoroutine_Auto(CutScene_2());
		}
	  }
	}

	
	//----------------------------------------------------
	// CutScene 2
	public System.Collections.IEnumerator CutScene_2() {
	  int i = 0;

	  // show barier
	  if(!Block_1.renderer.enabled && !(Vector3.Distance(MainPlayer.position, ShowThewall.position) >= 5)){
		Block_1.renderer.enabled = true;
		Block_1.collider.enabled = true;
	  }

	  if( Level_Steps == 0 ){
		Block_3.collider.enabled = true; // close the second doors

		// players go to the battle
		for(i = 0; i <= EnemiesGroups_2.childCount-1; i++) {
		  ( EnemiesGroups_2.GetChild(0).GetComponent("EnemyController") as EnemyController ).StartMoving = true;
		  // Each pass takes child 0 while i rises and childCount falls, so only part of a group
		  // moves per frame: 4 children move as 2, then 1, then 1 over three frames.
		  EnemiesGroups_2.GetChild(0).transform.parent = EnemiesContainer;
		}
		// Transform support commando's group in create container
		for(i = 0; i <= SoildersGroups_2.childCount-1; i++) {
		  (( SoildersGroups_2.GetChild(0).GetComponent("PC_Player") as PC_Player ).transform).tag = "PCPlayer";
	      ( SoildersGroups_2.GetChild(0).GetComponent("PC_Player") as PC_Player ).StopThisPlayer = false; // stop safe rules
		  SoildersGroups_2.GetChild(0).transform.parent = SoildersContainer;
	    }

		if(EnemiesGroups_2.childCount == 0 && SoildersGroups_2.childCount == 0){
		  (Cut2_GenerateEnemy.GetComponent("CreateEnemy") as CreateEnemy).Active = true;
		  // Reached only once both groups are empty, which may take several frames; later runs go
		  // to the step-1 branch.
		  Level_Steps = 1;
		  audio.clip = Sound_Plan;
		  audio.Play();
		}
	  }
	  else{
	    if( Level_Steps == 1 ) {

		  // The fight ends only when the spawner has nothing left to create and every enemy is
		  // gone from EnemiesContainer.
		  if( (Cut2_GenerateEnemy.GetComponent("CreateEnemy") as CreateEnemy).Count <= 0 && EnemiesContainer.childCount == 0){

	        // Freezes every soldier and the player for the dragon's 4-second camera reveal.
	        for(i = 0; i <= SoildersContainer.childCount-1; i++) ( SoildersContainer.GetChild(i).GetComponent("PC_Player") as PC_Player ).StopThisPlayer = true; // stop safe rules
		    GamePlay.StopPlayer = true;
		    Dragon.SetActive(true);
		    Cameras.SendMessage("ChangeCamera","dragon",SendMessageOptions.DontRequireReceiver);

		    // Step 5 has no branch, so the runs that Update starts during this wait do nothing.
		    Level_Steps = 5;
		    yield return new WaitForSeconds(4);

		    Cameras.SendMessage("ChangeCamera","player",SendMessageOptions.DontRequireReceiver);

		    // Control returns to the player and the dragon fight begins; step 2 then polls the
		    // dragon's Health every frame.
		    Level_Steps = 2;
		    GamePlay.StopPlayer = false;
		    GameObject.Find("GUI_DragonHealth").guiTexture.enabled = true;
			AppearMessage.ShowMessage("Message_3",true,5);
		  }
	    }
	    else{

	      if( Level_Steps == 2 ) {
		    if( (Dragon.GetComponent("DragonController") as DragonController).Health <= 0 ){// dragon died
		      // Starts a 10-second pause: if the dragon dies at Time.time 120, step 10 waits until
		      // Time.time passes 130.
		      _timer = Time.time + 10;
		      Level_Steps = 10;
		      GameObject.Find("GUI_DragonHealth").guiTexture.enabled = false;
		    }
		  } else {
		    if( Level_Steps == 10 ) {
		      if( Time.time > _timer){
		        // Step 3 has no branch in CutScene_2, so the per-frame runs idle while this single
		        // HideGate_2 run plays out.
		        Level_Steps = 3;
		        StartCoroutine_Auto(HideGate_2());
		      }
		    } else {
		      if( Level_Steps == 4 ) {
				// Closing step of cut 2: clearing Cut2_Active stops Update from starting more
				// runs, and Level_Steps returns to 0.
				Cameras.SendMessage("ChangeCamera","player",SendMessageOptions.DontRequireReceiver);
		        Block_3.renderer.enabled = false;
			    Block_3.collider.enabled = false;
		        Cut2_Active = false;
		        Level_Steps = 0;
				(SoundLayer_Alert.GetComponent(typeof(AudioSource)) as AudioSource).audio.Stop();
				(SoundLayer_War.GetComponent("AudioSource") as AudioSource).audio.Stop();
				AppearMessage.ShowMessage("Message_4",true,5);
				
		      }
	    	}
	  	}
  	  }
	}
	}

	//----------------------------------------------------
	// Destroy gate
	public System.Collections.IEnumerator HideGate_2(){
      // Switches the camera to the gate, then stops its effects and destroys it the same way cut 1
      // removes Gat_1.
      Cameras.SendMessage("ChangeCamera","gate2",SendMessageOptions.DontRequireReceiver);
      Gat_2.transform.GetChild(0).particleEmitter.emit = false;
      Gat_2.transform.GetChild(1).particleEmitter.emit = false;
      Destroy(Gat_2.transform.GetChild(2).gameObject);
      Destroy(Gat_2,2.5f);
	  this.audio.clip = Sound_Gate_Close;
	  this.audio.Play();

	  yield return new WaitForSeconds(4);

      // Setting step 4 here is what lets the next CutScene_2 run reach its closing branch.
      Level_Steps = 4;
	}

	//----------------------------------------------------
	// CutScene 1
	//----------------------------------------------------
	public void CutScene_1(){
	  int i = 0;
	  if( Level_Steps == 0 ){ // first level
		// Both blocks become solid first; Block_2 opens again in step 1 and Block_1 when cut 1
		// ends.
		Block_1.collider.enabled = true;
		Block_2.collider.enabled = true;
		// players go to the battle
		for(i = 0; i <= EnemiesGroups_1.childCount-1; i++) EnemiesGroups_1.GetChild(0).transform.parent = EnemiesContainer;
		// Transform support commando's group in create container
		for(i = 0; i <= SoildersGroups_1.childCount-1; i++) SoildersGroups_1.GetChild(0).transform.parent = SoildersContainer;

		// self destroy scene
		if(EnemiesGroups_1.childCount == 0 && SoildersGroups_1.childCount == 0) {
		  // The groups move over several frames, as in cut 2, so the step advances only once both
		  // are empty.
		  Level_Steps = 1;
		  AppearMessage.ShowMessage("Message_1",true,3);
		}
	  } else {

		if( Level_Steps == 1 ){
		  // if player came near the gate than wee must spawen enemies
		  if( Vector3.Distance(MainPlayer.position, Cut1_Start.position) < 5 ){
		    (Cut1_GenerateEnemy.GetComponent("CreateEnemy") as CreateEnemy).Active = true;
		    // Block_2 loses both collider and renderer as the spawner starts.
		    Block_2.collider.enabled = false;
			Block_2.renderer.enabled = false;
		    audio.clip = Sound_Plan;
		    audio.Play();

		    Level_Steps = 2;
		    // enemie rout
		    (Cut1_Enemy_1.GetComponent("EnemyController") as EnemyController).Target = Cut1_Soilder_1;

	        // Enemies moved into the container at step 0 start moving only now.
	        for(i = 0; i <= EnemiesContainer.childCount-1; i++) ( EnemiesContainer.GetChild(i).GetComponent("EnemyController") as EnemyController ).StartMoving = true;
		  
		    // player start fitting after enemies
		    for(i = 0; i <= SoildersContainer.childCount-1; i++) ( SoildersContainer.GetChild(i).GetComponent("PC_Player") as PC_Player ).StopThisPlayer = false;
				  
		    // make first soilder to die
		    ( Cut1_Soilder_1.GetComponent("PC_Player") as PC_Player ).Health = 10;
		    ( Cut1_Soilder_1.GetComponent("PC_Player") as PC_Player ).Target = Cut1_Enemy_1;
		    ( Cut1_Soilder_1.GetComponent("PC_Player") as PC_Player ).Shoot = true;
		  }
		} else {
	      if( Level_Steps == 2 ){
			// Cut1_Soilder_1 was set to 10 health and aimed at Cut1_Enemy_1 in step 1; once its
			// Health reaches 0 the other three soldiers open fire.
			if( ( Cut1_Soilder_1.GetComponent("PC_Player") as PC_Player ).Health <= 0 ){// first soilder died
			  Level_Steps = 3;// anger soilders
			  ( Cut1_Soilder_2.GetComponent("PC_Player") as PC_Player ).Shoot = true;
			  ( Cut1_Soilder_3.GetComponent("PC_Player") as PC_Player ).Shoot = true;
			  ( Cut1_Soilder_4.GetComponent("PC_Player") as PC_Player ).Shoot = true;
			}
		  } else {
			if( Level_Steps == 3 ){ // enemies loss battle
			  if( (Cut1_GenerateEnemy.GetComponent("CreateEnemy") as CreateEnemy).Count <= 0 && EnemiesContainer.childCount == 0){
	  			// Resetting the shared step to 0 lets CutScene_2 begin at its own step 0 on the
	  			// next frame, once Cut2_Active is set below.
	  			Level_Steps = 0;
		 	 	Cut1_Active = false;
				// close gate and destroy them
			    Block_1.collider.enabled = false;
			    // Hidden here and shown again by CutScene_2 when the player nears ShowThewall.
			    Block_1.renderer.enabled = false;
		    	Gat_1.transform.GetChild(0).particleEmitter.emit = false;
		    	Gat_1.transform.GetChild(1).particleEmitter.emit = false;
			    Destroy(Gat_1.transform.GetChild(2).gameObject);
		        Destroy(Gat_1,2.5f);

				AppearMessage.ShowMessage("Message_2",true,5);
				Cut2_Active = true;
	            }
	        }
	      }
	    }
	  }
	}
}
