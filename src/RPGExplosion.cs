/*
 * A rocket that explodes on its first collision with anything not named ThrowingName. The blast
 * damages every collider within radius 6 except those tagged Player or PCPlayer, spawns Explosion
 * and destroys the rocket.
 */
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class RPGExplosion : MonoBehaviour {

	public Transform Explosion;
	public Transform Smoke;
	
	public string ThrowingName = "";
	
	public float explosionDamage = 100;
	
	int explosionRadius = 6;
	float explosionPower = 10;
	
	
	public void  Awake (){
		// Removes a rocket that hits nothing within 5 seconds; Explode destroys it sooner.
		Invoke("DestroySelf", 5);
	}
	
	public void  OnCollisionEnter ( Collision collision  ){
		// The check compares collider names, so any collider sharing that name is ignored.
		if (ThrowingName != collision.collider.name) {
			Explode();
		}
	}
	
	public void Explode (){
		Vector3 explosionPos  =  transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, explosionRadius);
		
		foreach (Collider hit in colliders) {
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
	
	public void  DestroySelf (){
		Destroy(gameObject);
	}
}
