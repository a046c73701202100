/*
 * Handles clicks on the in-game pause menu buttons, each told apart only by its GameObject name,
 * and forwards them to the GamePlayMenuManager on its grandparent. On mouse release the name first
 * selects which window to open, then whether a confirmation answer was given; names matching
 * neither do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePlayButtonsFunction : MonoBehaviour
{
    public string GoToLevelName = string.Empty;
    GamePlayMenuManager MenuManager;
    public void Awake()
    {
        // Requires the button to be a grandchild of the object holding GamePlayMenuManager.
        MenuManager = (GamePlayMenuManager)transform.parent.parent.GetComponent(typeof(GamePlayMenuManager));
    }

    public void OnMouseUp()
    {
        ShowOrHideWindows();
        ButtonPressed();
    }

    public void ShowOrHideWindows()
    {
        if (transform.name == "ResumeGame")
        {
            // Clearing the name makes the next Escape press open the pause menu again.
            MenuManager.CurrentWindowName = string.Empty;
            MenuManager.ShowPauseMenu(false);
        }
        else
            if (transform.name == "GoToStagesMenu")
            {
                MenuManager.CurrentWindowName = "StagesMenu";
                MenuManager.ConfirmGoingToStageMenu(true);
            }
            else
                if (transform.name == "GoToMainMenu")
                {
                    MenuManager.CurrentWindowName = "MainMenu";
                    MenuManager.ConfirmGoingToMainMenu(true);
                }
                else
                    if (transform.name == "ExitGame")
                    {
                        MenuManager.CurrentWindowName = "ExitGame";
                        MenuManager.ConfirmExitGame(true);
                    }
    }

    public void ButtonPressed()
    {
        // The "No" answers rely on CurrentWindowName, set when the confirmation window opened, so
        // ShowOrHideWindow swaps back to the pause window.
        if (transform.name == "ConfirmExit_No" || transform.name == "ConfirmMainMenu_No" || 
            transform.name == "ConfirmStagesMenu_No")
            MenuManager.ShowOrHideWindow();
        else
            if (transform.name == "ConfirmStagesMenu_Yes")
            {
                // The pause flags are static and outlive the scene, so the game is resumed first.
                MenuManager.ShowPauseMenu(false);
                Application.LoadLevel(GoToLevelName);
            }
        else
            if (transform.name == "ConfirmMainMenu_Yes")
            {
                MenuManager.ShowPauseMenu(false);
                Application.LoadLevel(GoToLevelName);
            }
        else
                if (transform.name == "ConfirmExit_Yes")
                    Application.Quit();
    }
}
