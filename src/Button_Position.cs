using UnityEngine;

/// <summary>
/// How far a button moves down while pressed, set in the inspector.
/// </summary>
[System.Serializable]
public class Button_Position
{
	public bool ChangePosition;
	public float Y;
}
