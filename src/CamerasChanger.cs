/*
 * Activates one of three camera objects picked by a name string; all three are disabled first, so
 * an unmatched name leaves none active.
 */
using UnityEngine;

[System.Serializable]
public class CamerasChanger : MonoBehaviour{
 public  GameObject  Player_Camera ;
 public  GameObject  Player_Gate_2 ;
 public  GameObject  Player_Dragon ;
 public   virtual   void  ChangeCamera ( string name )
{
Player_Camera . SetActive ( false );
Player_Gate_2 . SetActive ( false );
Player_Dragon . SetActive ( false );
 if ( name  ==   "player" )  Player_Camera . SetActive ( true );  else   if ( name  ==   "gate2")  Player_Gate_2 . SetActive ( true );  else   if ( name  ==   "dragon")  Player_Dragon . SetActive ( true );
}
}
