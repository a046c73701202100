/*
 * Tracks the player's health. GetDamage and Explosion_effect lower PlayerHealth, update the HUD
 * text and flash the blood overlay for 0.2 s. An explosion also sets Hitting, and Update then
 * starts MoveAfterHit each frame to push the player back and later clear GamePlay.StopPlayer. At
 * zero health, PlayerDied plays the death clip and then, depending on the death count, either
 * revives the player through PlayerAlive or reloads the level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] 
public class Player_Damages : MonoBehaviour {

public int PlayerHealth=100;

public AudioClip Damage_Sound;

public bool Hitting;

/// <summary>
/// MoveAfterHit takes 0.5 from this on each call and pushes once while it is above zero. The value
/// -1 marks the final wait as running.
/// </summary>
private float TimeThrowBack;

private float SpeedFrontOrBack = 10;

int DiedNumber;

public GUITexture MessageWhenDied;
public Texture2D MSG_1;
public Texture2D MSG_2;

//==========================Hitting Player===========================
public virtual void  Update ()
{
  // A new coroutine starts every frame while Hitting is true, so the push lasts a set number of
  // frames rather than a set time.
  if (Hitting==true)
  StartCoroutine(MoveAfterHit());
}


public virtual IEnumerator GetDamage(int damage)
{
if (PlayerHealth>0)
{
GetComponent<AudioSource>().clip =Damage_Sound;
GetComponent<AudioSource>().Play();

// Health 30 with damage 50 gives -20. That is clamped to 0 and death begins. The outer check keeps
// a dead player from dying again.
PlayerHealth= PlayerHealth- damage; 

  if (PlayerHealth<=0)
  {
  PlayerHealth=0;
  
  StartCoroutine(PlayerDied());
  
  }

GameObject.Find("GUI_Player").transform.Find("Player_Health").transform.GetComponent<GUIText>().text = PlayerHealth.ToString ();

// The flash only appears when this method is run through StartCoroutine, because it yields.
GameObject.Find("Blood_Screen").GetComponent<GUITexture>().enabled =true;  
yield return new WaitForSeconds(0.2f);
GameObject.Find("Blood_Screen").GetComponent<GUITexture>().enabled =false;


}   
}



private Vector3 Direction_exp;


//=============The Explosion============================

public virtual IEnumerator Explosion_effect(UnityScript.Lang.Array Info)
{

GetComponent<AudioSource>().clip =Damage_Sound;
GetComponent<AudioSource>().Play();


// Info holds, in order, the blast position, an int damage and a float knockback value, and the
// unbox calls need exactly those types.
Vector3 Exp = (Vector3)Info[0];
int Damg =Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Info[1]);
float  ThrowingValue =Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Info[2]);


 // A new explosion is ignored during a knockback, so blasts do not stack, and once the player is
 // dead, so PlayerDied runs once. The sound above still plays.
 if (Hitting==false && PlayerHealth>0)
 {
  // This points from the player to the blast, and MoveAfterHit moves along its negation. It is not
  // normalized, so each push grows with the distance to the blast.
  Direction_exp = Exp - transform.position;
  PlayerHealth=PlayerHealth-Damg;
  TimeThrowBack=ThrowingValue;
  Hitting = true;
  
 if (PlayerHealth<=0)
  {
   PlayerHealth=0;
   StartCoroutine(PlayerDied());
  }  
  else
  {
	// This blocks input during the knockback, and MoveAfterHit clears it after the fall clip.
	GamePlay.StopPlayer=true;
   //---------The Player Hit animations---------
 	GetComponent<Player_Movments>().ControllerPlayer.animation.Play(GetComponent<Player_Movments>().AnimationsNames.FallToGround);

   	GetComponent<Player_Movments>().ControllerPlayer.animation.CrossFade(GetComponent<Player_Movments>().AnimationsNames.FallToGround, 0.1f);
  }



  GameObject.Find("GUI_Player").transform.Find("Player_Health").transform.GetComponent<GUIText>().text = PlayerHealth.ToString ();

  GameObject.Find("Blood_Screen").GetComponent<GUITexture>().enabled =true;  
  yield return new WaitForSeconds(0.2f);
  GameObject.Find("Blood_Screen").GetComponent<GUITexture>().enabled =false;


  }
}



public virtual IEnumerator MoveAfterHit()
{ 
if (TimeThrowBack>0)
   {
       // A ThrowingValue of 3 gives six pushing calls, from 3 down to 0.5, before the wait branch
       // runs.
       TimeThrowBack -=0.5f;

       var MovePlayer = transform.GetComponent("CharacterController") as CharacterController;
       // The move goes through the CharacterController, so it is stopped by collisions.
       MovePlayer.Move(-Direction_exp * Time.deltaTime * (SpeedFrontOrBack) );
    }
     else if (Hitting==true && TimeThrowBack>-1)
     {
   // The wait ends 0.1 s before the fall clip finishes, then control returns. A TimeThrowBack of -1
   // marks the wait as begun, so the runs Update starts meanwhile do nothing.
   TimeThrowBack =-1;
   yield return new WaitForSeconds(GetComponent<Player_Movments>().ControllerPlayer.animation[GetComponent<Player_Movments>().AnimationsNames.FallToGround].length-0.1f);

         TimeThrowBack =0;
         Hitting =false;
		 GamePlay.StopPlayer=false;
      }   
}








/// <summary>
/// The player model is shown, the scope and cursor are hidden, and the view and look sensitivity
/// are reset before the die clip plays.
/// </summary>
public virtual IEnumerator PlayerDied()
{
//---------------Died---------
GetComponent<Player_Shooting>().ShowHidePlayer(true);
	
GameObject.Find("GUI_Player").transform.Find("SniperScope").transform.GetComponent<GUITexture>().enabled =false;
GameObject.Find("GUI_Player").transform.Find("Cursor").transform.GetComponent<GUITexture>().enabled =false;

GetComponent<Player_Movments>().HeadCamera.GetComponent<Camera>().fieldOfView =60;
GetComponent<Player_Movments>().sensitivityX = 10;
transform.Find("RotationController").GetComponent<MouseLook>().sensitivityY =15;

GetComponent<Player_Movments>().ControllerPlayer.animation.Play(GetComponent<Player_Movments>().AnimationsNames.Died);
GetComponent<Player_Movments>().ControllerPlayer.animation.CrossFade(GetComponent<Player_Movments>().AnimationsNames.Died, 0.1f);
// StopGame stays true until PlayerAlive or RestartTheLevet clears it.
GamePlay.StopGame=true;

yield return new WaitForSeconds(GetComponent<Player_Movments>().ControllerPlayer.animation[GetComponent<Player_Movments>().AnimationsNames.Died].length-0.1f);

GetComponent<Player_Movments>().ControllerPlayer.animation.Stop();

DiedNumber = DiedNumber+ 1;


// The first and second deaths show MSG_1 or MSG_2 and revive after 4 s. Any later death reloads
// the level. Invoke finds these methods by name, so renaming them breaks the calls.
if (DiedNumber==1)
{
  	MessageWhenDied.guiTexture.texture =MSG_1;
	MessageWhenDied.guiTexture.enabled =true;

 Invoke("PlayerAlive",4);	
}
else if (DiedNumber==2)
{
	
 	MessageWhenDied.guiTexture.texture =MSG_2;
	MessageWhenDied.guiTexture.enabled =true;

 Invoke("PlayerAlive",4);	
    
    
}
else
 Invoke("RestartTheLevet",4);
}






public virtual void  RestartTheLevet ()
{
 // GamePlay's fields are static and survive a level load, so the flags below are reset here.
 Application.LoadLevel(Application.loadedLevelName);
 GamePlay.StopGame=false;
 GamePlay.StopPlayer=false;
 GamePlay.StopMusic=false;
 DiedNumber =0;
}




public virtual void  PlayerAlive ()
{
	
MessageWhenDied.guiTexture.enabled =false;

GetComponent<Player_Movments> ().WeaponsHandel.transform.Find("RPG").transform.GetChild(0).renderer.enabled =true;

GetComponent<Player_Movments>().ControllerPlayer.animation.Play();


//Rest some valuse
PlayerHealth =100;	
// Health returns to 100 and the HUD and cursor are restored.
GameObject.Find("GUI_Player").transform.Find("Player_Health").transform.GetComponent<GUIText>().text = PlayerHealth.ToString ();
GameObject.Find("GUI_Player").transform.Find("Cursor").transform.GetComponent<GUITexture>().enabled =true;



GetComponent<Player_Movments>().Movement_Legs =GetComponent<Player_Movments>().AnimationsNames.Stand;
GetComponent<Player_Movments>().Movement_Upper  =GetComponent<Player_Movments>().AnimationsNames.Stand;


//---- Get the orginal Bullits-------%

GetComponent<Player_Shooting>().ListWeapponBullets[2]  =GetComponent<Player_Shooting>().ListWeapponBulletsOrginal[2];
// Ammo is restored from the originals for slots 2 to 5, and the store only for slots 2 and 3.
GetComponent<Player_Shooting>().ListWeapponStore[2]  =GetComponent<Player_Shooting>().ListWeapponStoreOrginal[2];
	
GetComponent<Player_Shooting>().ListWeapponBullets[3]  =GetComponent<Player_Shooting>().ListWeapponBulletsOrginal[3];
GetComponent<Player_Shooting>().ListWeapponStore[3]  =GetComponent<Player_Shooting>().ListWeapponStoreOrginal[3];

GetComponent<Player_Shooting>().ListWeapponBullets[4]  =GetComponent<Player_Shooting>().ListWeapponBulletsOrginal[4];

GetComponent<Player_Shooting>().ListWeapponBullets[5]  =GetComponent<Player_Shooting>().ListWeapponBulletsOrginal[5];


//Start the Weppon Gun
GetComponent<Player_Shooting>().StartWeapon(3);

// The flags are cleared last, so control returns only after health, ammo and weapon are reset.
GamePlay.StopGame=false;
GamePlay.StopPlayer=false;
GamePlay.StopMusic=false;


}  



  }
