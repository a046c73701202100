/*
 * A projectile that explodes on its first collision with anything not tagged enemy, damaging
 * players inside a 5-unit sphere; if it never hits, it removes itself after 5 seconds.
 */
using UnityEngine;
[System.Serializable]
public class FireBall : MonoBehaviour{
	public Transform Explosion;
	private int explosionDamage=50;
	private int explosionRadius=5;
	private bool done;
	public void Awake(){
		Invoke("DestroySelf",5f);
	}
	public void OnCollisionEnter(Collision collision){
		if(collision.transform.tag!="enemy"){
			if(!done) Explode();
			// done stops a second explosion if further contacts arrive before the object is
			// destroyed.
			done=true;
		}
	}
	public void Explode(){
		var pos=transform.position;
		var hitColliders=Physics.OverlapSphere(pos,explosionRadius);
		foreach(var hitCollider in hitColliders){
			if (!hitCollider)continue;
			var distance =Vector3.Distance(transform.position,hitCollider.collider.transform.position);
			if (hitCollider.tag=="PCPlayer" || hitCollider.tag=="Player")
				hitCollider.collider.SendMessageUpwards("GetDamage",(int)(explosionDamage-distance),SendMessageOptions.DontRequireReceiver);
		}
		Instantiate(Explosion,transform.position,Quaternion.identity);
		Object.Destroy(gameObject);
	}
	public void DestroySelf(){
		Object.Destroy(gameObject);
		}
}
