/*
 * Lays out the main menu once at start for the current screen size: the three buttons stack flush
 * against the right edge around the vertical centre, a black strip fills the column behind them,
 * and the info window fills the rest of the screen to its left. Each Rect change rebuilds the
 * whole inset with one field replaced, and later placements read values set earlier, so the order
 * of steps matters.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu_Arrangement : MonoBehaviour {

    public GUITexture Start_Game;
    public GUITexture Controller_Game;
    public GUITexture About_Game;
    public GUITexture Background_black;
    public GUITexture GUUI_Window;

    void Start()
    {
        // Unlocks and shows the cursor, which ShowPauseMenu locks and hides during play.
        Screen.lockCursor = false;
        Screen.showCursor = true;

        //Arrange the controller button in the middle of the screen height, between the start game and about game buttons
        Controller_Game.guiTexture.pixelInset = new Rect(Controller_Game.guiTexture.pixelInset.x, (Screen.height / 2) - (Controller_Game.guiTexture.pixelInset.height / 2), Controller_Game.guiTexture.pixelInset.width, Controller_Game.guiTexture.pixelInset.height);
        Controller_Game.guiTexture.pixelInset = new Rect(Screen.width - Controller_Game.guiTexture.pixelInset.width, Controller_Game.guiTexture.pixelInset.y, Controller_Game.guiTexture.pixelInset.width, Controller_Game.guiTexture.pixelInset.height);
        
        // Start sits at +100 and About at -100 on y from the Controller button, both reading its
        // already centred y. E.g. on a 1024x768 screen with a 200x50 Controller: Controller at
        // (824, 359), Start y 459, About y 259.
        Start_Game.guiTexture.pixelInset = new Rect(Start_Game.guiTexture.pixelInset.x, Controller_Game.guiTexture.pixelInset.y + 100, Start_Game.guiTexture.pixelInset.width, Start_Game.guiTexture.pixelInset.height);
        Start_Game.guiTexture.pixelInset = new Rect(Screen.width - Start_Game.guiTexture.pixelInset.width, Start_Game.guiTexture.pixelInset.y, Start_Game.guiTexture.pixelInset.width, Start_Game.guiTexture.pixelInset.height);

        About_Game.guiTexture.pixelInset = new Rect(About_Game.guiTexture.pixelInset.x, Controller_Game.guiTexture.pixelInset.y - 100, About_Game.guiTexture.pixelInset.width, About_Game.guiTexture.pixelInset.height);
        About_Game.guiTexture.pixelInset = new Rect(Screen.width - About_Game.guiTexture.pixelInset.width, About_Game.guiTexture.pixelInset.y, About_Game.guiTexture.pixelInset.width, About_Game.guiTexture.pixelInset.height);
        

        Background_black.guiTexture.pixelInset = new Rect(Background_black.guiTexture.pixelInset.x, 0, Background_black.guiTexture.pixelInset.width, Background_black.guiTexture.pixelInset.height);
        // The strip starts 25 pixels left of the Controller button and spans the full height; in
        // the example it is 225 wide at x 799.
        Background_black.guiTexture.pixelInset = new Rect(Screen.width - (Controller_Game.guiTexture.pixelInset.width + 25), Background_black.guiTexture.pixelInset.y, Background_black.guiTexture.pixelInset.width, Background_black.guiTexture.pixelInset.height);
        Background_black.guiTexture.pixelInset = new Rect(Background_black.guiTexture.pixelInset.x, Background_black.guiTexture.pixelInset.y, Controller_Game.guiTexture.pixelInset.width + 25, Background_black.guiTexture.pixelInset.height);
        Background_black.guiTexture.pixelInset = new Rect(Background_black.guiTexture.pixelInset.x, Background_black.guiTexture.pixelInset.y, Background_black.guiTexture.pixelInset.width, Screen.height);

        GUUI_Window.guiTexture.pixelInset = new Rect(GUUI_Window.guiTexture.pixelInset.x, 0, GUUI_Window.guiTexture.pixelInset.width, GUUI_Window.guiTexture.pixelInset.height);
        GUUI_Window.guiTexture.pixelInset = new Rect(0, GUUI_Window.guiTexture.pixelInset.y, GUUI_Window.guiTexture.pixelInset.width, GUUI_Window.guiTexture.pixelInset.height);
        // The window takes the remaining width minus a 10 pixel gap before the strip, here 1024 -
        // 225 - 10 = 789.
        GUUI_Window.guiTexture.pixelInset = new Rect(GUUI_Window.guiTexture.pixelInset.x, GUUI_Window.guiTexture.pixelInset.y, Screen.width - Background_black.guiTexture.pixelInset.width - 10, GUUI_Window.guiTexture.pixelInset.height);
        GUUI_Window.guiTexture.pixelInset = new Rect(GUUI_Window.guiTexture.pixelInset.x, GUUI_Window.guiTexture.pixelInset.y, GUUI_Window.guiTexture.pixelInset.width, Screen.height);
    }

    void Update()
    {
    }

}
