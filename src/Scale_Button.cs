using UnityEngine;

/// <summary>
/// Hover scaling of a button, set in the inspector.
/// </summary>
[System.Serializable]
public class Scale_Button
{
	public bool Scale;
	public float MaxScale;
	public float ScaledValue;
}
