/*
 * Turns the object from mouse input each frame unless GamePlay.StopGame or StopPlayer is set, by
 * yaw, pitch or both as axes selects.
 */
using UnityEngine;


[System.Serializable]
public class MouseLook : MonoBehaviour {
	
	public  RotationAxes axes  =  RotationAxes.MouseXAndY;

	
	public  float sensitivityX  =  15F;
	public  float sensitivityY  =  15F;

	public  float minimumX  =  -360F;
	public  float maximumX  =  360F;

	public  float minimumY  =  -60F;
	public  float maximumY  =  60F;

	public  float rotationY  =  0F;
	
	
	
	
	

	public void  Update (){
		
		if (GamePlay.StopGame == false && GamePlay.StopPlayer == false){
			
			 	
			if (axes == RotationAxes.MouseXAndY) {
				// Yaw adds to the current local angle rather than to a stored total.
				float rotationX  =  this.transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
				
				rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
				// Pitch lives in rotationY and stays within -60 to 60 by default; it is negated
				// because a positive X Euler angle tilts down.
				rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
				
				this.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			}else {
				if (axes == RotationAxes.MouseX) {
					this.transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
				}else {
					rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
					rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
					
					this.transform.localEulerAngles = new Vector3(-rotationY, this.transform.localEulerAngles.y, 0);
				}
			}
		}
	}
	
	public void  Start (){
		// Freezing physics rotation stops collisions from turning a body the script is steering.
		if (this.rigidbody  !=  null) {
			this.rigidbody.freezeRotation  =  true;
		}
	}
}
