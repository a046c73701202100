/*
 * Gives a GUITexture button its hover and click feedback through Unity mouse events on the same
 * object: colour tint, texture swaps, a press offset, a pulsing scale and a sound for each event,
 * each switched on by its own settings object. Start records the resting scale, and OnMouseUp and
 * OnMouseExit restore it and reset the tint, undoing what OnMouseEnter and OnMouseOver changed.
 * OnMouseDown and OnMouseUp move the button down and back by the same amount, so the offset
 * cancels only when both events arrive.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonsEffects : MonoBehaviour {

    public Change_Colors ChangeColors = new Change_Colors();
    public Scale_Button ScaleButton = new Scale_Button();
    public Button_Position ButtonPosition = new Button_Position();
    public Button_Sounds ButtonSounds = new Button_Sounds();
    public Button_Texture ButtonTextures = new Button_Texture();

    /// <summary>
    /// Resting x and y scale, captured once in Start; every scale reset goes back to these values
    /// rather than to any scale set later.
    /// </summary>
    private float ButtonWidth;
    private float ButtonHeight;

    /// <summary>
    /// Direction of the hover pulse: false while growing, true while shrinking.
    /// </summary>
    private bool Scaled = false;	
	
	public void Start () 
	{
        ButtonWidth = transform.localScale.x;
        ButtonHeight = transform.localScale.y;
	}

    public void OnMouseEnter()
    {        
        // Each of the three assignments rebuilds the colour with one channel replaced, so red,
        // green and blue take the configured values while alpha is kept.
        if (ChangeColors.Change)
        {
            //Change the attribute of the texture color in the GUI
            guiTexture.color = new Color(ChangeColors.R, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a);
            guiTexture.color = new Color(guiTexture.color.r, ChangeColors.G, guiTexture.color.b, guiTexture.color.a);
            guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, ChangeColors.B, guiTexture.color.a);
        }
        if (ButtonTextures.ButtonEnterTexture != null)
			guiTexture.texture = ButtonTextures.ButtonEnterTexture;
        if (ButtonSounds.ButtonEnterSound != null)
        {
            // The object's single audio clip is replaced, so a new event sound cuts off whichever
            // sound was still playing.
            audio.clip = ButtonSounds.ButtonEnterSound;
            audio.Play();
        }
    }

    public void OnMouseOver()
    {
        if (ScaleButton.Scale)
        {
            // Each call while hovered steps both axes by ScaledValue. Growth goes on until x
            // reaches MaxScale, then Scaled flips and the same call starts shrinking; shrinking
            // goes on until x is no longer above zero, then it flips back. E.g. x 1.0, step 0.1,
            // MaxScale 1.3: roughly three calls reach 1.3, then later calls shrink it.
            if (transform.localScale.x < ScaleButton.MaxScale && Scaled == false)
            {
                transform.localScale = new Vector3(transform.localScale.x + ScaleButton.ScaledValue, transform.localScale.y, transform.localScale.z);
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + ScaleButton.ScaledValue, transform.localScale.z);
            }
            else
                Scaled = true;

            if (transform.localScale.x > 0 && Scaled == true)
            {
                transform.localScale = new Vector3(transform.localScale.x - ScaleButton.ScaledValue, transform.localScale.y, transform.localScale.z);
                transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y - ScaleButton.ScaledValue, transform.localScale.z);
            }
            else
                Scaled = false;
        }
    }

    public void OnMouseDown()
    {
        if (ButtonPosition.ChangePosition)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - ButtonPosition.Y, transform.position.z);
        }
        // With AllowDown, a press while the down texture shows swaps back to the up texture,
        // making the button a toggle; otherwise the down texture is shown when one is set.
        if (ButtonTextures.AllowDown && guiTexture.texture == ButtonTextures.ButtonDownTexture)
			guiTexture.texture = ButtonTextures.ButtonUpTexture;
        else
        if (ButtonTextures.ButtonDownTexture != null)
			guiTexture.texture = ButtonTextures.ButtonDownTexture;        
        if (ButtonSounds.ButtonDownSound != null)
        {
            audio.clip = ButtonSounds.ButtonDownSound;
            audio.Play();
        }
    }

    public void OnMouseUp()
    {
        if (ButtonPosition.ChangePosition)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + ButtonPosition.Y, transform.position.z);
        }
        // Skipped when AllowDown is set, so a toggle button keeps whichever texture the press
        // chose.
        if (ButtonTextures.ButtonUpTexture != null && !ButtonTextures.AllowDown)
			guiTexture.texture = ButtonTextures.ButtonUpTexture;
        if (ButtonSounds.ButtonUpSound != null)
        {
            audio.clip = ButtonSounds.ButtonUpSound;
            audio.Play();
        }
        if (ScaleButton.Scale)
        {
            transform.localScale = new Vector3(ButtonWidth, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, ButtonHeight, transform.localScale.z);
        }

        //set the default color for the texture
        if (ChangeColors.Change)
        {
            // Resets each channel to 0.5, not to the colour the texture had before hovering.
            guiTexture.color = new Color(0.5f, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a);
            guiTexture.color = new Color(guiTexture.color.r, 0.5f, guiTexture.color.b, guiTexture.color.a);
            guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, 0.5f, guiTexture.color.a);
        }
    }

    public void OnMouseExit()
    {
        //Change the attribute of the texture color in the GUI
        if (ChangeColors.Change)
        {
            //set the default color for the texture
            guiTexture.color = new Color(0.5f, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a);
            guiTexture.color = new Color(guiTexture.color.r, 0.5f, guiTexture.color.b, guiTexture.color.a);
            guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, 0.5f, guiTexture.color.a);
        }
        if (ScaleButton.Scale)
        {
            transform.localScale = new Vector3(ButtonWidth, transform.localScale.y, transform.localScale.z);
            transform.localScale = new Vector3(transform.localScale.x, ButtonHeight, transform.localScale.z);
        }
        if (ButtonTextures.ButtonExitTexture != null)
			guiTexture.texture = ButtonTextures.ButtonExitTexture;
        if (ButtonSounds.ButtonExitSound != null)
        {
            audio.clip = ButtonSounds.ButtonExitSound;
            audio.Play();            
        }        
    }
}
