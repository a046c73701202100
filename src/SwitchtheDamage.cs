/*
 * Tags itself enemy so that fireballs hitting it do not explode, and passes any GetDamage it
 * receives on to MainCharacter.
 */
using UnityEngine;
[System.Serializable]
public class SwitchTheDamage : MonoBehaviour{
	public Transform MainCharacter;
	public void Start(){
		transform.tag="enemy";
	}
	public void GetDamage(UnityScript.Lang.Array ArrayInfo){
		MainCharacter.SendMessage("GetDamage",ArrayInfo,SendMessageOptions.DontRequireReceiver);
	}
}
