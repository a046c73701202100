/*
 * Plays a short closing sequence. While Active, Update starts a fresh Event_1 coroutine every
 * frame, and each run acts on the current Level_Steps: show a message and place an invisible
 * barrier, wait for the player to reach Pointer, remove Gat_1 when the player is near, then wait
 * for the gate sound and load MainMenu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Level_2 : MonoBehaviour{
	//----------------------------------------------------
	// Basic
	bool Active;
	public Transform MainPlayer;

	//----------------------------------------------------
	// First Gat
	public GameObject Gat_1;
 	// Block Route
	public Transform Block_1;
	// Last Pos
	public Transform Pointer;

	//----------------------------------------------------
	public int Level_Steps;
	
	float _invoke;
	private float _timer;

	//----------------------------------------------------
	// Audio
	public AudioClip Sound_Gate_Close;
	//----------------------------------------------------
	// Defaults
	public Level_2(){
	  Active = true;
	  _invoke = 0.2f;
	}

	//----------------------------------------------------
	// Start
	//----------------------------------------------------
	public void Start (){
	  Active = true;
	  Level_Steps = 0;
	}

	//----------------------------------------------------
	// Update
	//----------------------------------------------------
	public void Update(){
	  if( GamePlay.StopGame == false) {
		// Only step 3 yields, so every other run finishes within the frame that started it.
		if( Active == true ) StartCoroutine_Auto(Event_1());

		if (Input.GetMouseButtonDown(0)) Screen.lockCursor = true;
	  }
	}
	
	//----------------------------------------------------
	// scene start
	//----------------------------------------------------
	public System.Collections.IEnumerator Event_1() {	
	  // display massage
	  if( Level_Steps == 0 ){
	    ( GameObject.Find("Text_Message").GetComponent("Message") as Message ).ShowMessage("Message_7",true,3);
	    GamePlay.StopPlayer = false;

	    Block_1.collider.enabled = true;
		// Collider on but renderer off: Block_1 blocks movement while staying invisible.
		Block_1.renderer.enabled = false;
	    Level_Steps = 1;
	
	  } else {

	    if( Level_Steps == 1 ){// go to the pointer
	      if( Vector3.Distance(MainPlayer.position, Pointer.position) < 8 ){
		    // publish message
   	        ( GameObject.Find("Text_Message").GetComponent("Message") as Message ).ShowMessage("Message_8",true,3);
		    Level_Steps = 2;
		  }

	    } else {
	      if( Level_Steps == 2 ){// go to the second gat and destroy it
		    if( Vector3.Distance(MainPlayer.position, Gat_1.transform.position) < 15){
		      Gat_1.transform.GetChild(0).particleEmitter.emit = false;
		      Gat_1.transform.GetChild(1).particleEmitter.emit = false;
		      Destroy(Gat_1.transform.GetChild(2).gameObject);
		      Destroy(Gat_1,2.5f);// Also destroy gat itself
	   	      this.audio.clip = Sound_Gate_Close;
	  	      this.audio.Play();
		      Level_Steps = 3;
		    }
	      } else {
	        if( Level_Steps == 3 ){
	          // Waits for the gate sound started in step 2 to finish before ending the level.
	          if(this.audio.isPlaying == false){
		        Level_Steps = 0;
		        // Clearing Active and setting StopGame both keep Update from starting more runs
		        // during the 3-second wait.
		        Active = false;
		        GameObject.Find("GUI_LastScreen").guiTexture.enabled = true;
   		 	    GamePlay.StopGame = true;

				yield return new WaitForSeconds(3);

    		    // StopGame is restored before loading, so the next scene does not start with the
    		    // game stopped.
    		    GamePlay.StopGame = false;
		        Application.LoadLevel("MainMenu");
			  }
		    }
	      }
	    }
	  }
	}
}
