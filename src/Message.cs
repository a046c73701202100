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
	
	public void  Start (){
		// Starts parked at y -0.05, the hidden end of the slide.
		float tempVar = -0.05f;
		Vector3 vectorTemp = ((Vector3)(this.transform.position));
		vectorTemp.y = tempVar; this.transform.position  =  vectorTemp;
	}
	
	
	/// <summary>
	/// Show loads Resources/ShowTexts/TextPath and slides the panel up. Show false slides it down.
	/// A HideTime of zero or less keeps it up until hidden.
	/// </summary>
	public void ShowMessage ( string  TextPath ,  bool  Show  ,  float  HideTime  ){
		if (Show == true) {
			(( GUITexture )(this.guiTexture)).enabled  =  true;
			(( GUITexture )((( Transform )Text).guiTexture)).enabled  =  true;
			((( Transform )Text).guiTexture).texture  =  ((  Texture2D )Resources.Load("ShowTexts/" + TextPath, typeof( Texture2D )));
			Showing_Message  =  true;
			// A new show cancels a hide under way, or one still due from an earlier show.
			Hide_Message  =  false;
			CancelInvoke("HideMessage");
			
			if (HideTime > 0) {
				Invoke("HideMessage", HideTime);
			}
		}else {
			Hide_Message  =  true;
		}
	}
	
	
	
	public void  Update (){
		if (Showing_Message == true){
			// Moves 0.005 per frame, so the 0.1 travel takes about 20 frames.
			if  ((this.transform.position.y >= 0.05f) == false)  {
				float tempVar = ((this.transform.position.y + ShowHideSpeed));
				Vector3 vectorTemp = ((Vector3)(this.transform.position));
				vectorTemp.y = tempVar; this.transform.position  =  vectorTemp;
			}else {
				Showing_Message  =  false;
			}
		}else {
			// A hide request waits until any slide-up has finished.
			if (Hide_Message == true){

				
				
				if ((this.transform.position.y <= -0.05f)  ==  false) {
					float tempVar = ((this.transform.position.y - ShowHideSpeed));
					Vector3 vectorTemp = ((Vector3)(this.transform.position));
					vectorTemp.y = tempVar; this.transform.position  =  vectorTemp;
				}else {
					
					// Both textures are disabled only once the panel is fully off screen.
					Hide_Message  =  false;
						
					
					(( GUITexture )(this.guiTexture)).enabled  =  false;
					(( GUITexture )((( Transform )Text).guiTexture)).enabled  =  false;
				}

			}
		}
		
		
	}

	public void  HideMessage (){
		Hide_Message  =  true;
	}
	
}
