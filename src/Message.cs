/*
 * Slides a message panel between y -0.05 and 0.05. ShowMessage sets the text texture and starts a
 * show or a hide, and Update moves the panel 0.005 per frame. A hide ends by disabling both GUI
 * textures.
 */
using UnityEngine;

[System.Serializable]
public class Message : MonoBehaviour {

	public  Transform   Text  ;


	float ShowHideSpeed;

	bool Showing_Message ;
	bool Hide_Message ;

	public Message (){
		ShowHideSpeed  =  0.005f;
	}
	
	/// <summary>
	/// Starts at the hidden height so the first show slides in from below.
	/// </summary>
	public void  Start (){
		Vector3 position = this.transform.position;
		position.y = -0.05f;
		this.transform.position  =  position;
	}
	
	
	public void ShowMessage ( string  TextPath ,  bool  Show  ,  float  HideTime  ){
		if (Show == true) {
			this.guiTexture.enabled  =  true;
			Text.guiTexture.enabled  =  true;
			// TextPath names a texture under the ShowTexts resources folder.
			Text.guiTexture.texture  =  (Texture2D)Resources.Load("ShowTexts/" + TextPath, typeof(Texture2D));
			Showing_Message  =  true;
			// A new show cancels a hide under way, or one still due from an earlier show.
			Hide_Message  =  false;
			CancelInvoke("HideMessage");
			
			// A zero or negative HideTime keeps the message up until ShowMessage is called with
			// Show false.
			if (HideTime > 0) {
				Invoke("HideMessage", HideTime);
			}
		}else {
			Hide_Message  =  true;
		}
	}
	
	
	
	public void  Update (){
		// Showing wins: a hide asked for mid-slide waits until the panel reaches 0.05, which takes
		// 20 frames from the bottom.
		if (Showing_Message == true){
			if  ((this.transform.position.y >= 0.05f) == false)  {
				Vector3 position = this.transform.position;
				position.y = position.y + ShowHideSpeed;
				this.transform.position  =  position;
			}else {
				Showing_Message  =  false;
			}
		}else {
			if (Hide_Message == true){

				
				
				if ((this.transform.position.y <= -0.05f)  ==  false) {
					Vector3 position = this.transform.position;
					position.y = position.y - ShowHideSpeed;
					this.transform.position  =  position;
				}else {
					
					Hide_Message  =  false;
						
					
					this.guiTexture.enabled  =  false;
					Text.guiTexture.enabled  =  false;
				}

			}
		}
		
		
	}

	public void  HideMessage (){
		Hide_Message  =  true;
	}
	
}
