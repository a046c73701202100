/*
 * Static pause flags shared by all scripts; MouseLook stops turning while StopGame or StopPlayer
 * is true.
 */
using UnityEngine;

[System.Serializable]
public class GamePlay : MonoBehaviour {

	static public  bool StopGame;
	static public  bool StopPlayer;
	static public  bool StopMusic;

}
