/*
 * Static settings shared across scripts: music and sound mute, language code, RPG icon toggle.
 */
using UnityEngine;

[System.Serializable]
public class Variables : MonoBehaviour {

	static public  bool MuteMusic;
	static public  bool MuteSounds;


	static public  string Languages  =  "Ar";

	static public bool ShowRPGIcon = true;

}
