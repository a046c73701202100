/*
 * Picks the player's weapon slot from number keys 1–5 or the mouse wheel and switches the GUI
 * icon, ammo text and weapon object to match. Slot data (names, damage, bullets, store) sits in
 * arrays on PlayerControler's Player_Shooting, indexed 1 to MaxWeapons. Each switch calls StopZoom
 * first, then ChangeTheWeapon, which copies the slot into the static Selected_Weapon and pushes
 * name and damage to the player components.
 */
using UnityEngine;

[System.Serializable]
public class Switch_Weapons : MonoBehaviour{
 public  Transform  PlayerControler ;
 public  Texture2D  GUI_Weapon_1 ;
 public  Texture2D  GUI_Weapon_2 ;
 public  Texture2D  GUI_Weapon_3 ;
 public  Texture2D  GUI_Weapon_4 ;
 public  Texture2D  GUI_Weapon_5 ;
[System.NonSerialized]
public static int Selected_Weapon  =  3 ;
 public  int  NumberEntered  =  3 ;
private  string  NextWeapon  =  string.Empty ;
private  string  WeaponName  =  string.Empty ;
/// <summary>
/// Start sets this to the name array's length minus one, so six names give slots 1 to 5.
/// </summary>
private  int  MaxWeapons  =  5 ;
 public virtual void Start ()
{
 // The built-in icons load only when the RPG icon option is off; otherwise the textures already on
 // the fields are kept.
 if ( !  Variables.ShowRPGIcon)
{
GUI_Weapon_1  =  Resources.Load ( "Textures/GUI_Weapons/01" , typeof(Texture2D) ) as Texture2D ;
GUI_Weapon_2  =  Resources.Load ( "Textures/GUI_Weapons/02" , typeof(Texture2D) ) as Texture2D ;
GUI_Weapon_3  =  Resources.Load ( "Textures/GUI_Weapons/03" , typeof(Texture2D) ) as Texture2D ;
GUI_Weapon_4  =  Resources.Load ( "Textures/GUI_Weapons/04" , typeof(Texture2D) ) as Texture2D ;
GameObject.Find ( "GUI_Player" ).transform.Find ( "Weapons" ).guiTexture.texture  =  GUI_Weapon_3 ;
}
// A new level starts on the slot its icon shows, whatever the last level chose.
Selected_Weapon  =  NumberEntered;
// Update indexes the bullet and store arrays up to MaxWeapons, so they need at least as many
// entries as the name array.
MaxWeapons  =  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponNemes.Length - 1 ;
}
 public   virtual   void  StopZoom ()
{
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.enabled  =   false ;
// Only while the scope texture shows are the ammo text moved, the cursor, field of view and look
// sensitivities restored and body and head drawn again.
if (GameObject.Find ( "SniperScope" ).guiTexture.enabled)
{
Vector3 position  =  GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).transform.position;
position.x  =  0.205f;
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).transform.position  =  position;
GameObject.Find ( "GUI_Player" ).transform.Find ( "SniperScope" ).guiTexture.enabled  =   false ;
GameObject.Find ( "GUI_Player" ).transform.Find ( "Cursor" ).guiTexture.enabled  =   true ;
PlayerControler.GetComponent<Player_Movments> ().HeadCamera.camera.fieldOfView  =  60 ;
PlayerControler.GetComponent<Player_Movments> ().sensitivityX  =  10 ;
PlayerControler.Find ( "RotationController" ).GetComponent<MouseLook> ().sensitivityY  =  15 ;
PlayerControler.GetComponent<Player_Shooting> ().BodyParts.Body.renderer.enabled  =   true ;
PlayerControler.GetComponent<Player_Shooting> ().BodyParts.Head.renderer.enabled  =   true ;
}
}
 public   virtual   void  ChangeTheWeapon ()
{
// Order matters: name and damage are read at the new slot, WeaponSwitch activates that child, and
// only then is its "up" sound played.
Selected_Weapon  =  NumberEntered;
NextWeapon  =  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponNemes [ Selected_Weapon ];
PlayerControler.GetComponent<Player_Movments> ().Damage  =  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponDamage [ Selected_Weapon ];
WeaponName  =  NextWeapon;
WeaponSwitch ( NextWeapon );
PlayerControler.GetComponent<Player_Shooting> ().WeaponName  =  WeaponName;
PlayerControler.GetComponent<Player_Movments> ().Movement_Upper  =  PlayerControler.GetComponent<Player_Movments> ().AnimationsNames.WeaponUp;
this.transform.Find ( WeaponName ).GetComponent<WeaponsSounds> ().AudioPlay ( "up" );
}
 public   virtual   void  Update ()
{
 if ( !  GamePlay.StopGame)
{
 // Scrolling only moves NumberEntered, skipping slots with no bullets and no store; the slot chain
 // below does the switch.
 if ( Input.GetAxis ( "Mouse ScrollWheel" ) !=  0 )
{
 if ( Input.GetAxis ( "Mouse ScrollWheel" ) < 0 )
{
NumberEntered++ ;
 if ( NumberEntered  >  MaxWeapons ) NumberEntered  =  1 ;
 if ( PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ NumberEntered ] <=  0  &&  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ NumberEntered ] <=  0 )
{
 // Setting 0 at the last slot makes the search start from slot 1.
 if ( NumberEntered  ==  MaxWeapons ) NumberEntered  =  0 ;
bool weaponFound  =  false ;
// Takes the first later slot with ammo; reaching MaxWeapons empty settles on slot 1 unchecked,
// e.g. with 5 slots, from 3 with slots 4 and 5 empty it gives 1.
for ( int slot  =  NumberEntered + 1 ; slot <= PlayerControler.GetComponent<Player_Shooting> ().ListWeapponNemes.Length - 1 ; slot ++ ) {
 if ( !  weaponFound )  {  NumberEntered  =  slot ;
 if ( NumberEntered  >  MaxWeapons ) NumberEntered  =  1 ;
 if ( PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ NumberEntered ] >  0  ||  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ NumberEntered ] >  0 ) weaponFound  =   true ;  else  if ( NumberEntered  ==  MaxWeapons ) NumberEntered  =  1 ;
}
}
}
} else   if ( Input.GetAxis ( "Mouse ScrollWheel" ) >  0 )
{
NumberEntered--;
 if ( NumberEntered  <  1 ) NumberEntered  =  MaxWeapons ;
 if ( PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ NumberEntered ] <=  0  &&  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ NumberEntered ] <=  0 )
{
bool weaponFoundBack  =  false ;
// Searches down to slot 1 and, if that is empty too, jumps to MaxWeapons unchecked: from 4 with 3,
// 2 and 1 empty it gives 5; landing on an empty slot 1 runs no loop and stays there.
for ( int slotx  =  NumberEntered - 1 ; slotx >= 1 ; slotx --) {
 if ( !  weaponFoundBack )  {  NumberEntered  =  slotx;
 if ( NumberEntered  <  1 ) NumberEntered  =  MaxWeapons ;
 if ( PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ NumberEntered ] >  0  ||  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ NumberEntered ] >  0 ) weaponFoundBack  =   true ;  else  if ( NumberEntered  ==  1 ) NumberEntered  =  MaxWeapons ;
}
}
}
}
StopZoom ();
}
 // && binds before ||, so a branch fires on a key press for another slot, or on any wheel movement
 // when NumberEntered already holds that slot.
 if ( Input.GetKeyDown ( "1" )  &&  NumberEntered  !=  1  || Input.GetAxis ( "Mouse ScrollWheel" ) !=  0  &&  NumberEntered  ==  1 )
{
NumberEntered  =  1 ;
StopZoom ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Weapons" ).guiTexture.texture  =  GUI_Weapon_1;
ChangeTheWeapon ();
}  else   if ( Input.GetKeyDown ( "2" )  &&  NumberEntered  !=  2  || Input.GetAxis ( "Mouse ScrollWheel" ) !=  0  &&  NumberEntered  ==  2 )
{
NumberEntered  =  2 ;
StopZoom ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Weapons" ).guiTexture.texture  =  GUI_Weapon_2;
// Slots 2 and 3 show store/bullets; slots 4 and 5 show only bullets.
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.text  =  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ 2 ].ToString ()+ "/" + PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ 2 ].ToString ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.enabled  =   true ;
ChangeTheWeapon ();
}  else   if ( Input.GetKeyDown ( "3" )  &&  NumberEntered  !=  3  || Input.GetAxis ( "Mouse ScrollWheel" ) !=  0  &&  NumberEntered  ==  3 )
{
NumberEntered  =  3 ;
StopZoom ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Weapons" ).guiTexture.texture  =  GUI_Weapon_3;
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.text  =  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ 3 ].ToString ()+ "/" + PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ 3 ].ToString ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.enabled  =   true ;
ChangeTheWeapon ();
}  else   if ( Input.GetKeyDown ( "4" )  &&  NumberEntered  !=  4  &&  ( PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ 4 ] >  0  ||  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ 4 ] >  0 ) || Input.GetAxis ( "Mouse ScrollWheel" ) !=  0  &&  NumberEntered  ==  4 )
{
NumberEntered  =  4 ;
StopZoom ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Weapons" ).guiTexture.texture  =  GUI_Weapon_4;
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.text  =  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ 4 ].ToString ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.enabled  =   true ;
ChangeTheWeapon ();
}  else   if ( Input.GetKeyDown ( "5" )  &&  NumberEntered  !=  5  &&  ( PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ 5 ] >  0  ||  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponStore [ 5 ] >  0 ) || Input.GetAxis ( "Mouse ScrollWheel" ) !=  0  &&  NumberEntered  ==  5 )
{
NumberEntered  =  5 ;
StopZoom ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Weapons" ).guiTexture.texture  =  GUI_Weapon_5;
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.text  =  PlayerControler.GetComponent<Player_Shooting> ().ListWeapponBullets [ 5 ].ToString ();
GameObject.Find ( "GUI_Player" ).transform.Find ( "Bullets" ).guiText.enabled  =   true ;
ChangeTheWeapon ();
}
}
}
 public   virtual   void  WeaponSwitch ( string name )
{
// Walks direct children only: children named like the argument are activated, every other child
// deactivated.
for ( int i  =  0 ; i <= this.transform.childCount - 1 ; i ++) {
 if (this.transform.GetChild ( i ).name  ==  name)  this.transform.GetChild ( i ).gameObject.SetActive ( true );  else 
{
 // A hidden renderer is re-enabled, with its children's, before deactivation so the weapon is
 // drawn when activated later; non-matching children must have a renderer, grandchildren are
 // checked first.
 if ( !  this.transform.GetChild ( i ).renderer.enabled) {this.transform.GetChild ( i ).renderer.enabled  =   true ;
for ( int x  =  0 ; x <= this.transform.GetChild ( i ).transform.childCount - 1 ; x ++) {
 if ( this.transform.GetChild ( i ).transform.GetChild ( x ).renderer )   this.transform.GetChild ( i ).transform.GetChild ( x ).renderer.enabled  =   true;
}
}
this.transform.GetChild ( i ).gameObject.SetActive ( false );
}
}
}
}
