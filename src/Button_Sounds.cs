using UnityEngine;

/// <summary>
/// Sounds a button plays on enter, press, release and exit, set in the inspector.
/// </summary>
[System.Serializable]
public class Button_Sounds
{
	public AudioClip ButtonEnterSound;
	public AudioClip ButtonDownSound;
	public AudioClip ButtonUpSound;
	public AudioClip ButtonExitSound;
}
