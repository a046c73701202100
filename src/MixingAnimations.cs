/*
 * Runs once at Start and restricts clips to body parts. Lower-body clips drive only BipLowerBody
 * on layer 1. Each weapon's upper-body clips drive only BipUpperBody on layer 2. Full-body clips
 * drive both on layer 3, so they take priority while they play.
 */
using UnityEngine;

[System.Serializable] 
public class MixingAnimations : MonoBehaviour {

    //Adjust the plays animations	
	public Transform ControllerPlayer;
	public Transform BipLowerBody;
	public Transform BipUpperBody;

    public string [] LowerAnimationsNames  = new string[6]; 
    public string [] UpperAnimationsNames  = new string[8]; 

    public string [] FullBodyAnimationsNames  = new string[2]; 
    	 

	/// <summary>
	/// Weapon indexes 1 to 5 are read, and index 0 is skipped, so ListWeapponNemes needs at least
	/// six entries.
	/// </summary>
	int WeaponsCount= 5;  

	public virtual void Start () 
	{ManageAnimationsLayer ();}
	 

	public virtual void  ManageAnimationsLayer ()
        { 
          //Start Mixing the Lower Body animations
	      for (int i=0; i<=LowerAnimationsNames.Length -1; i++)
		  {
		  	// Lower-body names are used without a check, so each entry must name a clip that
		  	// exists.
		  	ControllerPlayer.transform.animation[LowerAnimationsNames[i]].AddMixingTransform(BipLowerBody);
		  	
		  	ControllerPlayer.transform.animation[LowerAnimationsNames[i]].layer = 1;
		  	
		  }
	   
	 	//Start Mixing the Upper Body animations
	   for (int j=1; j<=WeaponsCount ; j++)
       	  {
       	  	for(int k=0;k<= UpperAnimationsNames.Length-1;k++)
		  	{
		  	// The clip name is the weapon name followed by the suffix, so "gun" and "_up" give
		  	// "gun_up". Pairs that have no clip fail the implicit bool test and are skipped.
		  	if (ControllerPlayer.transform.animation[GetComponent<Player_Shooting>().ListWeapponNemes[j] + UpperAnimationsNames[k]] )
		  	{
		  		ControllerPlayer.transform.animation[GetComponent<Player_Shooting>().ListWeapponNemes[j] +  UpperAnimationsNames[k]].AddMixingTransform(BipUpperBody);
		  	
		  		ControllerPlayer.transform.animation[GetComponent<Player_Shooting>().ListWeapponNemes[j] +  UpperAnimationsNames[k]].layer = 2;
		  		
		  	}
		  }
	      }
         
        //Start Mixing the Upper and lower Body animations
	      for (int i=0; i<=FullBodyAnimationsNames.Length -1; i++)
		  {
		  	ControllerPlayer.transform.animation[FullBodyAnimationsNames[i]].AddMixingTransform(BipUpperBody);
		  	ControllerPlayer.transform.animation[FullBodyAnimationsNames[i]].AddMixingTransform(BipLowerBody);
		  	
		  	ControllerPlayer.transform.animation[FullBodyAnimationsNames[i]].layer = 3;
		  	
		  }

    }

  }
