/*
 * Ping-pongs the light's intensity between about 2 and 6, moving 0.08 per frame; Large_Low true
 * means falling.
 */
using UnityEngine;

[System.Serializable]
public class Light_ChangeColor : MonoBehaviour {

	bool Large_Low;
	
	
	
	public void  Start (){
		Large_Low  =  false;
	}
	
	
	public void  Update (){
		
		if (Large_Low == false){
			// From 2 it takes 50 frames to reach 6, and then the direction flips.
			if ((this.light.intensity >= 6) == false) {
				this.light.intensity  =  this.light.intensity + 0.08f;
			}else {
				Large_Low  =  true;
			}
		}else {
			if ((this.light.intensity <= 2) == false) {
				this.light.intensity  =  this.light.intensity - 0.08f;
			}else {
				Large_Low  =  false;
			}
		}
	}
}
