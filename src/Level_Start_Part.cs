/*
 * Shows two messages as the Player approaches this object, at 50 and then 30 units; within 2.5
 * units it freezes the player, shows the splash texture and loads Level_2 half a second later.
 */
using UnityEngine;

//----------------------------------------------------
[System.Serializable]
public class Level_Start_Part : MonoBehaviour{
	//----------------------------------------------------
	public Transform Player;
	public GUITexture GUIScreen;
 	public Texture2D SplashScreen;

	/// <summary>
	/// 1 means the first message is pending, 2 the second, and 0 that both have been shown.
	/// </summary>
	private int showMessage = 1;

	//-------------------------------------------------------
	// Start
	public void Start(){
	  showMessage = 1;
	  GUIScreen.guiTexture.texture = SplashScreen;
	  GUIScreen.guiTexture.enabled = false;
	}

	//----------------------------------------------------
	// Update
	//----------------------------------------------------
	public void Update(){
	  if( (Vector3.Distance(transform.position,Player.position) < 50) && showMessage == 1 ){
	    showMessage = 2;
		( GameObject.Find("GUI").transform.Find("Text_Message").GetComponent("Message") as Message ).ShowMessage("Message_5",true,2);
	  } else {
	    // Because this sits in the else branch, the two messages never fire in the same frame: a
	    // player jumping from 60 to 20 units gets the first message now and the second on the next
	    // frame.
	    if( (Vector3.Distance(transform.position,Player.position) < 30) && showMessage == 2 ){
		  showMessage = 0;
		  ( GameObject.Find("GUI").transform.Find("Text_Message").GetComponent("Message") as Message ).ShowMessage("Message_6",true,3);
		}
	  }

	  // Runs every frame while within 2.5 units, so Invoke is scheduled again each frame until the
	  // level loads.
	  if( Vector3.Distance(transform.position,Player.position) < 2.5f ){
	    GamePlay.StopPlayer = true;
		GUIScreen.guiTexture.enabled = true;	  

	    Invoke("Next_Level", 0.5f );
	  }
	}
	
	//----------------------------------------------------
	// Next level
	//----------------------------------------------------
	public void Next_Level() {
	  Application.LoadLevel("Level_2");
	}		
}
