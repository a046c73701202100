using System;
using UnityEngine;

/// <summary>
/// Fades a full-screen logo in to half alpha, holds it, fades it out and then opens "MainMenu".
/// </summary>
[Serializable]
public class SplashScreen : MonoBehaviour
{
    private bool StartLogos;

    private int Steps;

    private float TimeToHide;

    
    
    public void Start()
    {
        int width = Screen.width;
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
        this.Steps = 0;
        num2 = 0;
        color = this.guiTexture.color;
        float a;
        color.a = a = (float)num2;
        Color color2;
        this.guiTexture.color = color2 = color;
        this.guiTexture.enabled = true;
        // Update does nothing until this flag is set.
        this.StartLogos = true;
    }

    
    
    public void Update()
    {
        if (this.StartLogos)
        {
            if (this.Steps == 0)
            {
                if (this.guiTexture.color.a < 0.5f)
                {
                    // Fades in 0.006 per frame, about 84 frames to reach 0.5.
                    float a = this.guiTexture.color.a + 0.006f;
                    Color color = this.guiTexture.color;
                    float a2;
                    color.a = a2 = a;
                    Color color2;
                    this.guiTexture.color = color2 = color;
                }
                else
                {
                    this.Steps = 1;
                    // Holds the logo for 2.5 seconds.
                    this.TimeToHide = Time.time + 2.5f;
                }
            }
            else if (this.Steps == 1 && Time.time >= this.TimeToHide)
            {
                if (this.guiTexture.color.a > 0)
                {
                    // Fades out faster than it fades in, 0.008 per frame, about 63 frames from
                    // 0.5.
                    float a3 = this.guiTexture.color.a - 0.008f;
                    Color color3 = this.guiTexture.color;
                    float a4;
                    color3.a = a4 = a3;
                    Color color4;
                    this.guiTexture.color = color4 = color3;
                }
                else
                {
                    this.Steps = 2;
                    // Short 0.2-second pause on a blank screen before the menu loads.
                    this.TimeToHide = Time.time + 0.2f;
                }
            }
            else if (this.Steps == 2 && Time.time >= this.TimeToHide)
            {
                Application.LoadLevel("MainMenu");
            }
        }
    }


}
