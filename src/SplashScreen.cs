/*
 * Fades a full-screen GUI texture in and out once, then loads the MainMenu scene. Update moves
 * Steps through three phases. First it raises alpha by 0.006 per frame to 0.5, then it holds for
 * 2.5 seconds and lowers alpha by 0.008 per frame to zero. Last it waits 0.2 seconds before
 * loading. StartLogos, set in Start, gates all of Update.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScreen : MonoBehaviour
{
    private bool StartLogos;

    private int Steps;

    private float TimeToHide;

    
    
    public void Start()
    {
        // The Rect struct is copied, changed and written back to stretch the texture to screen
        // width, then height.
        Rect pixelInset = this.guiTexture.pixelInset;
        pixelInset.width = Screen.width;
        this.guiTexture.pixelInset = pixelInset;
        Rect rect = this.guiTexture.pixelInset;
        rect.height = Screen.height;
        this.guiTexture.pixelInset = rect;
        this.Steps = 0;
        Color color = this.guiTexture.color;
        color.a = 0;
        this.guiTexture.color = color;
        this.guiTexture.enabled = true;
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
                    // About 84 frames to reach 0.5 (0.5 / 0.006 ≈ 83.3).
                    float a = this.guiTexture.color.a + 0.006f;
                    Color color = this.guiTexture.color;
                    color.a = a;
                    this.guiTexture.color = color;
                }
                else
                {
                    this.Steps = 1;
                    this.TimeToHide = Time.time + 2.5f;
                }
            }
            else if (this.Steps == 1 && Time.time >= this.TimeToHide)
            {
                if (this.guiTexture.color.a > 0)
                {
                    // This is faster than the fade-in: about 63 frames from 0.5 (0.5 / 0.008 =
                    // 62.5).
                    float a = this.guiTexture.color.a - 0.008f;
                    Color color = this.guiTexture.color;
                    color.a = a;
                    this.guiTexture.color = color;
                }
                else
                {
                    this.Steps = 2;
                    // A short pause with the texture fully transparent before the scene change.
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
