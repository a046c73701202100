/*
 * Blinks a mouse icon by swapping its texture every 0.2 seconds between MainMouse and the variant
 * chosen by ButtonName.
 */
using UnityEngine;
[System.Serializable]
public class MouseButtonsIcon : MonoBehaviour{
	public string ButtonName=string.Empty;
	public Texture2D MainMouse;
	public Texture2D MainMouse_Left;
	public Texture2D MainMouse_Middle;
	public Texture2D MainMouse_Right;
	private float _invoke=0.2f;
	private float _timer;
	public void Update(){
		// An empty ButtonName turns blinking off; matching is case-sensitive, so only "left",
		// "Middle" and "Right" select a variant.
		if(ButtonName!=string.Empty && Time.time>_timer){
			_timer=Time.time+_invoke;
			if(guiTexture.texture==MainMouse){
				if(ButtonName=="left")guiTexture.texture=MainMouse_Left;
				else if(ButtonName=="Middle")guiTexture.texture=MainMouse_Middle;
				else if(ButtonName=="Right")guiTexture.texture=MainMouse_Right;
			}else guiTexture.texture=MainMouse;
		}
	}
}
