/*
 * Explodes three seconds after Awake. Every collider within radius 4 that is not tagged Player or
 * PCPlayer gets GetDamage with an array holding the damage and the string "Player". The Explosion
 * prefab then spawns and the grenade is destroyed.
 */
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class GrenadeExplosion : MonoBehaviour {

	public Transform Explosion;
	
	public string ThrowingName = "";
	
	public float explosionDamage = 100;
	
	int explosionRadius = 4;
	float explosionPower = 10;
	float explosionTime = 3;
	
	
	

	public void  Awake (){
		Invoke("Explode", explosionTime);
	}
	
	
	
	public void Explode (){
		Vector3 explosionPos  =  transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);
			  
		foreach (Collider hit in colliders) {
			// Skips null or already destroyed colliders.
			if (!hit)
				continue;
			Array Array0 = new Array();
			Array0.Add(explosionDamage);
			Array0.Add("Player");
			if (hit.tag != "PCPlayer" && hit.tag != "Player")
				hit.collider.SendMessageUpwards("GetDamage", Array0,SendMessageOptions.DontRequireReceiver);
		}
		
		Instantiate(Explosion, transform.position, Quaternion.identity);

		Destroy(gameObject);
	}
}
