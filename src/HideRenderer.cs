/*
 * On Start, turns off the renderer of each direct child; deeper descendants stay visible.
 */
using UnityEngine;


[System.Serializable]
public class HideRenderer : MonoBehaviour {


	public void  Start (){
		for(int Model_Counter  =  0; Model_Counter<=this.transform.childCount-1 ; Model_Counter++) {
			transform.GetChild(Model_Counter).renderer.enabled = false;
		}
	}
}
