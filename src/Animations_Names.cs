/*
 * Serializable holder for the clip names the player scripts look up in the Animation component, so
 * each default can be changed in the Inspector to match the model.
 */
using UnityEngine;

[System.Serializable] 
public class  Animations_Names{
	
    public string Stand="stand";
	public string Stand_Crouch="crouch_stand";
	
	public string Walk_Crouch="crouch_walk";	
	
	public string Run="run";
	public string Walk="walk";
	public string Shoot="shoot";
	public string Shoot_A="shoot_A";
	public string Shoot_B="shoot_B";
	public string Jumpping="jump";
	public string Reload="reload";
	public string WeaponUp="up";
	public string WeaponDown="down";
	public string Hit="hit";
	
	public string FallToGround="ground_fall";
	public string Died = "die";

}
