/*
 * Serializable bundle of Transform references to the parts of a character rig.
 */
using UnityEngine;

[System.Serializable]
public class Body_Parts
{
	public Transform Body;
	public Transform RightHand;
	public Transform LeftHand;
	public Transform Head;
}
