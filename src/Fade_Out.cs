using System;
using UnityEngine;

/// <summary>
/// Steps through seven story images on the attached GUITexture, fading each in to half alpha,
/// holding it, fading it out, then loads "Level_1" after the last.
/// </summary>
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

    private int index = 1;

    private int Steps;

    private float TimeToHide;

    
    
    public void Start()
    {
        int width = Screen.width;
        // Stretches the texture to fill the screen; height and width are set in separate
        // copy-modify-assign steps because pixelInset is a struct.
        Rect pixelInset = this.guiTexture.pixelInset;
        int num;
        Rect rect;
        int num2;
        Color color;
        float width2;
        pixelInset.width = width2 = width;
        Rect pixelInset2;
        this.guiTexture.pixelInset = pixelInset2 = pixelInset;
        num = Screen.height;
        rect = this.guiTexture.pixelInset;
        float height;
        rect.height = height = num;
        Rect pixelInset3;
        this.guiTexture.pixelInset = pixelInset3 = rect;
        // Starts fully transparent on the first image; index 1 means Story_1 is whatever texture
        // the GUITexture already holds.
        this.index = 1;
        this.Steps = 0;
        num2 = 0;
        color = this.guiTexture.color;
        float a;
        color.a = a = (float)num2;
        Color color2;
        this.guiTexture.color = color2 = color;
        this.guiTexture.enabled = true;
    }

    
    
    public void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A click sets the hold deadline to now, so a held image starts fading out on the next
            // frame; during fade-in it is overwritten when the hold begins.
            this.TimeToHide = Time.time;
        }
        if (this.Steps == 0)
        {
            if (this.guiTexture.color.a < 0.5f)
            {
                // Fade-in rises 0.007 per frame, so reaching 0.5 takes about 72 frames and depends
                // on frame rate.
                float a = this.guiTexture.color.a + 0.007f;
                Color color = this.guiTexture.color;
                float a2;
                color.a = a2 = a;
                Color color2;
                this.guiTexture.color = color2 = color;
            }
            else
            {
                this.Steps = 1;
                // Each image is held six seconds at half alpha.
                this.TimeToHide = Time.time + 6f;
            }
        }
        else if (this.Steps == 1 && Time.time >= this.TimeToHide)
        {
            if (this.guiTexture.color.a > 0)
            {
                // Alpha can step slightly below zero before the image is swapped.
                float a3 = this.guiTexture.color.a - 0.007f;
                Color color3 = this.guiTexture.color;
                float a4;
                color3.a = a4 = a3;
                Color color4;
                this.guiTexture.color = color4 = color3;
            }
            else
            {
                // Incremented before the switch, so the first swap shows Story_2; reaching 8 loads
                // the level instead.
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
                this.Steps = 0;
                // Fade-in of the next image waits for no deadline; this value only matters if a
                // click replaces it.
                this.TimeToHide = Time.time + 0.2f;
            }
        }
    }
}
