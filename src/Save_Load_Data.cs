/*
 * Holds two static integers shared across scripts; its Start and Update do nothing.
 */
using UnityEngine;

[System.Serializable]
public class Save_Load_Data : MonoBehaviour {

	static public  int FirstAblution;
	static public  int FirstPrayer;

	public void  Start (){
	}

	public void  Update (){
	}
}
