/*
 * Each frame casts a ray along the object's local up and, on a hit, damages tagged characters or
 * leaves smoke and a wall mark on anything else.
 */
using UnityEngine;

[System.Serializable]
public class Bullets : MonoBehaviour {

	int Damage = 5;
	
	public void  Update (){
		
		 Vector3 ShootDir  =  transform.TransformDirection(Vector3.up);
		
		RaycastHit hit = new RaycastHit();
		
		// Only hits within 2.5 units count; a miss leaves the bullet alive for the next frame.
		if( Physics.Raycast (transform.position, ShootDir, out hit, 2.5f) ){

			if (hit.collider.tag == "enemy" || hit.collider.tag == "Player" || hit.collider.tag == "PCPlayer" || hit.collider.tag == "CharacterHead"){
				if (hit.collider.tag == "CharacterHead") {
					// Head hits triple the damage: 5 * 3 = 15.
					hit.collider.transform.SendMessageUpwards("GetDamage", Damage * 3 ,SendMessageOptions.DontRequireReceiver);
				}else{
					hit.collider.transform.SendMessageUpwards("GetDamage", Damage,SendMessageOptions.DontRequireReceiver);
				}
				if (hit.collider.tag == "enemy" || hit.collider.tag == "PCPlayer"){
					Instantiate(Resources.Load("Effects/Blood", typeof(GameObject)), hit.point,   Quaternion.identity );
				}
			}else{
				Instantiate(Resources.Load("Effects/Smoke", typeof(GameObject)), hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
				Instantiate(Resources.Load("WallSights/WallSight", typeof(GameObject)), hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));
			}
				
			// Every hit, tagged or not, removes the parent, so the script expects to sit on a
			// child object.
			Destroy(transform.parent.gameObject);
		}
	}
}
