using UnityEngine;

/// <summary>
/// Textures a button shows on enter, press, release and exit, set in the inspector.
/// </summary>
[System.Serializable]
public class Button_Texture
{
	public Texture2D ButtonEnterTexture;
	public Texture2D ButtonDownTexture;
	public Texture2D ButtonUpTexture;
	public Texture2D ButtonExitTexture;
	public bool AllowDown;
}
