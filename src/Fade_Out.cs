/*
 * Shows a sequence of story images on a full-screen GUI texture, fading each one in and out, then
 * loads Level_1. Steps drives a two-phase cycle in Update. Phase 0 raises alpha by 0.007 per frame
 * up to 0.5, and phase 1 waits until TimeToHide and then lowers alpha to zero. After each
 * fade-out, index advances and picks the next Story texture, and once it passes 7 the next scene
 * loads. A left mouse click sets TimeToHide to the current time, which cuts short the six-second
 * hold.
 */
using System;
using UnityEngine;

[Serializable]
public class Fade_Out : MonoBehaviour
{
    public Texture2D Story_1;

    public Texture2D Story_2;

    public Texture2D Story_3;

    public Texture2D Story_4;

    public Texture2D Story_5;

    public Texture2D Story_6;

    public Texture2D Story_7;

    /// <summary>
    /// Position in the story sequence. It is incremented before the texture is chosen, so index 7
    /// shows Story_7 and index 8 loads Level_1.
    /// </summary>
    private int index = 1;

    private int Steps;

    /// <summary>
    /// Time at which the phase-1 hold ends. A mouse click also sets it.
    /// </summary>
    private float TimeToHide;

    
    
    public void Start()
    {
        // Rect is a struct, so each inset is copied, changed and written back to stretch the
        // texture to screen width, then height.
        Rect pixelInset = this.guiTexture.pixelInset;
        pixelInset.width = Screen.width;
        this.guiTexture.pixelInset = pixelInset;
        Rect rect = this.guiTexture.pixelInset;
        rect.height = Screen.height;
        this.guiTexture.pixelInset = rect;
        this.index = 1;
        this.Steps = 0;
        Color color = this.guiTexture.color;
        color.a = 0;
        this.guiTexture.color = color;
        this.guiTexture.enabled = true;
    }

    
    
    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            this.TimeToHide = Time.time;
        }
        if (this.Steps == 0)
        {
            if (this.guiTexture.color.a < 0.5f)
            {
                // The fade depends on frame rate: from 0 it takes about 72 frames (0.5 / 0.007 ≈
                // 71.4) to reach 0.5.
                float a = this.guiTexture.color.a + 0.007f;
                Color color = this.guiTexture.color;
                color.a = a;
                this.guiTexture.color = color;
            }
            else
            {
                this.Steps = 1;
                // Keeps the image at half opacity for six seconds before the fade-out starts.
                this.TimeToHide = Time.time + 6f;
            }
        }
        else if (this.Steps == 1 && Time.time >= this.TimeToHide)
        {
            if (this.guiTexture.color.a > 0)
            {
                // The last step can push alpha just below zero, and the > 0 test then ends the
                // fade.
                float a = this.guiTexture.color.a - 0.007f;
                Color color = this.guiTexture.color;
                color.a = a;
                this.guiTexture.color = color;
            }
            else
            {
                this.index++;
                if (this.index == 1)
                {
                    this.guiTexture.texture = this.Story_1;
                }
                else if (this.index == 2)
                {
                    this.guiTexture.texture = this.Story_2;
                }
                else if (this.index == 3)
                {
                    this.guiTexture.texture = this.Story_3;
                }
                else if (this.index == 4)
                {
                    this.guiTexture.texture = this.Story_4;
                }
                else if (this.index == 5)
                {
                    this.guiTexture.texture = this.Story_5;
                }
                else if (this.index == 6)
                {
                    this.guiTexture.texture = this.Story_6;
                }
                else if (this.index == 7)
                {
                    this.guiTexture.texture = this.Story_7;
                }
                else
                {
                    Application.LoadLevel("Level_1");
                }
                // Returns to the fade-in phase with the new texture, starting from the alpha the
                // fade-out left.
                this.Steps = 0;
                this.TimeToHide = Time.time + 0.2f;
            }
        }
    }
}
