/*
 * Plays weapon sounds by name. Zoom and up use this object's required AudioSource, while shoot,
 * dryfire, reload and down use the parent's, which must have one.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class WeaponsSounds : MonoBehaviour {

	public AudioClip WeaponUp;
	public AudioClip WeaponDown;
	public AudioClip Shoot;
	public AudioClip Zoom;
	public AudioClip DryFire;
	public AudioClip Reload;
	public AudioClip HitDamage;
	public AudioClip Die;

	
	public void  Start (){
	}
	
	
	/// <summary>
	/// Names are case-sensitive lowercase strings, and any other name plays nothing. Assigning the
	/// clip first means a new call cuts off whatever that source was playing.
	/// </summary>
	public void AudioPlay ( string SoundName  ){
		if (SoundName == "zoom") {
			this.audio.clip  =  Zoom;
			this.audio.Play();
		}else {
			if (SoundName == "shoot") {
				(this.transform.parent).audio.clip  =  Shoot;
				(this.transform.parent).audio.Play();
			}else {
				if (SoundName == "dryfire") {
					(this.transform.parent).audio.clip  =  DryFire;
					(this.transform.parent).audio.Play();
				}else {
					if (SoundName == "reload") {
						(this.transform.parent).audio.clip  =  Reload;
						(this.transform.parent).audio.Play();
					}else {
						if (SoundName == "up") {
							this.audio.clip  =  WeaponUp;
							this.audio.Play();
						}else {
							if (SoundName == "down") {
								(this.transform.parent).audio.clip  =  WeaponDown;
								(this.transform.parent).audio.Play();
							}
						}
					}
				}
			}
		}
	}
}
