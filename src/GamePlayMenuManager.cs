/*
 * Runs the in-game pause menu as a small state machine keyed by CurrentWindowName: empty means
 * playing, "PauseWindow" means paused, and "StagesMenu", "MainMenu" or "ExitGame" mean a
 * confirmation window replaces the pause window. Escape and the confirmation buttons' "No" both
 * step back through ShowOrHideWindow, while ShowPauseMenu switches the static GamePlay pause and
 * music flags together with the overlay and cursor.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePlayMenuManager : MonoBehaviour
{
    public Transform ExitWidow;
    public Transform MainMenuWindow;
    public Transform StagesMenuWindow;
    public Transform PauseWindow;
    public GUITexture BlackScreen;
    public GUITexture MusicOnOff;
    public Transform MouseCursorImage;

    [HideInInspector]
    public string CurrentWindowName = string.Empty;

    void Start()
    {        
        // The music button is a toggle-style ButtonsEffects; its texture is chosen from the static
        // music flag so it matches GamePlay.StopMusic when the scene starts.
        if (!GamePlay.StopMusic && MusicOnOff != null)
            MusicOnOff.guiTexture.texture = ((ButtonsEffects)MusicOnOff.GetComponent(typeof(ButtonsEffects))).ButtonTextures.ButtonUpTexture;
        else
            if(MusicOnOff != null)
                MusicOnOff.guiTexture.texture = ((ButtonsEffects)MusicOnOff.GetComponent(typeof(ButtonsEffects))).ButtonTextures.ButtonDownTexture;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
            ShowOrHideWindow();
    }

    public void ShowOrHideWindow()
    {
        // Empty toggles into pause and pause toggles out; any confirmation name returns to the
        // pause window without unpausing.
        if (CurrentWindowName == string.Empty)
        {
            CurrentWindowName = "PauseWindow";
            ShowPauseMenu(true);
        }
        else
        if (CurrentWindowName == "PauseWindow")
        {
            CurrentWindowName = string.Empty;
            ShowPauseMenu(false);
        }
        else
            if (CurrentWindowName == "StagesMenu")
            {
                CurrentWindowName = "PauseWindow";
                PauseWindow.gameObject.SetActive(true);
                StagesMenuWindow.gameObject.SetActive(false);
            }
            else
                if (CurrentWindowName == "MainMenu")
                {
                    CurrentWindowName = "PauseWindow";
                    PauseWindow.gameObject.SetActive(true);
                    MainMenuWindow.gameObject.SetActive(false);
                }
            else
                    if (CurrentWindowName == "ExitGame")
                    {
                        CurrentWindowName = "PauseWindow";
                        PauseWindow.gameObject.SetActive(true);
                        ExitWidow.gameObject.SetActive(false);
                    }
    }

    public void ShowPauseMenu(bool Show)
    {
        PauseWindow.gameObject.SetActive(Show);
        // The overlay is stretched to the current screen size on each call, so it covers the
        // screen even if the resolution changed.
        BlackScreen.pixelInset = new Rect(BlackScreen.pixelInset.x, BlackScreen.pixelInset.y, Screen.width, BlackScreen.pixelInset.height);
        BlackScreen.pixelInset = new Rect(BlackScreen.pixelInset.x, BlackScreen.pixelInset.y, BlackScreen.pixelInset.width, Screen.height);
        BlackScreen.gameObject.SetActive(Show);
        GamePlay.StopGame = Show;
        GamePlay.StopMusic = Show;
        if (MouseCursorImage != null)
            MouseCursorImage.guiTexture.enabled = Show;
        // While paused the cursor is shown and unlocked; while playing it is hidden and locked.
        Screen.showCursor = Show;
        Screen.lockCursor = !Show;        
    }

    public void ConfirmGoingToStageMenu(bool Show)
    {
        // Each confirmation method swaps the pause window for its own window; passing false swaps
        // them back.
        PauseWindow.gameObject.SetActive(!Show);
        StagesMenuWindow.gameObject.SetActive(Show);
    }

    public void ConfirmGoingToMainMenu(bool Show)
    {
        PauseWindow.gameObject.SetActive(!Show);
        MainMenuWindow.gameObject.SetActive(Show);
    }

    public void ConfirmExitGame(bool Show)
    {
        PauseWindow.gameObject.SetActive(!Show);
        ExitWidow.gameObject.SetActive(Show);
    }

}
