/*
 * Removes its whole game object ten seconds after Awake, using the time set in the constructor.
 */
using UnityEngine;

[System.Serializable]
public class DestroyUrSelf : MonoBehaviour {
	
	int time;
	
	public DestroyUrSelf () {
		time = 10;
	}
	public void  Awake (){
		Invoke("Destroy", time);
	}
	
	public void Destroy (){
		Destroy(transform.gameObject);
	}
}
