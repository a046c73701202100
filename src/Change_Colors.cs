using UnityEngine;

/// <summary>
/// Colour a button takes on hover, set in the inspector.
/// </summary>
[System.Serializable]
public class Change_Colors
{
	public bool Change;
	public float R;
	public float G;
	public float B;
}
