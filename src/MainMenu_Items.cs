/*
 * Handles clicks on main menu items by GameObject name: "StartGame" loads the story scene, the
 * info buttons show their Window texture in the shared GUIWindow, and clicking the window or
 * background hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu_Items : MonoBehaviour {

    public GUITexture GUIWindow;
    public Texture2D Window;
    public void Start()
    {
        GUIWindow.enabled = false;
    }

    public void OnMouseDown()
    {
		if(transform.name == "StartGame")
			Application.LoadLevel("TheStory");
        else
        if(transform.name == "GUIWindow" || transform.name == "Background_Items")
            GUIWindow.enabled = false;
        if (transform.name == "Controller")
        {
            GUIWindow.texture = Window;
            // Visibility is toggled, so clicking the same button again hides the window.
            GUIWindow.enabled = !GUIWindow.enabled;
        }
        else if(transform.name == "Refernces")
        {            
            GUIWindow.texture = Window;
            GUIWindow.enabled = !GUIWindow.enabled;
        }
        else if (transform.name == "About")
        {
            GUIWindow.texture = Window;
            GUIWindow.enabled = !GUIWindow.enabled;
        }        
    }

}
