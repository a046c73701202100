using UnityEngine;

// PC Player agent: shooting and being hurt
//----------------------------------------------------
public partial class PC_Player : MonoBehaviour{
	public int Damage = 10; // damage of one shot

	//----------------------------------------------------
	// Shoot the target every ShootingRate seconds
	//----------------------------------------------------
	public void MachineGun(){
	  // A target that is dead or gone is dropped, and the soldier looks for the next enemy.
	  EnemyController enemy = Target != null ? Target.GetComponent(typeof(EnemyController)) as EnemyController : null;
	  if( Target == null || !Target.gameObject.activeInHierarchy || (enemy != null && enemy.Health <= 0) ){
		Target = null;
		Shoot = false;
		LookToTheTarget = false;
		Stand = true;
		CheckToTheNearEnemy = true;
		return;
	  }
	  if( Time.time > FireRate ){
		FireRate = Time.time + ShootingRate;
		audio.clip = Sound_Shooting;
		audio.Play();
		Transform fire = (Transform)Instantiate(ShootingSVDFire, WeaponsHandel.position, Quaternion.identity);
		fire.parent = WeaponsHandel;
		// The same damage message as the player's shots: the damage and this soldier's tag.
		UnityScript.Lang.Array ThrowingFrom = new UnityScript.Lang.Array();
		ThrowingFrom.Add(Damage);
		ThrowingFrom.Add(transform.tag);
		Target.SendMessageUpwards("GetDamage", ThrowingFrom, SendMessageOptions.DontRequireReceiver);
		Instantiate(Blood, Target.position, Quaternion.identity);
	  }
	}

	//----------------------------------------------------
	// Hurt
	//----------------------------------------------------
	public void GetDamage(int damage){
	  Health -= damage;
	  // At 0 or below the soldier dies once: the die clip plays, it acts no more and is no longer
	  // a soldier for the enemies.
	  if( Health <= 0 && PlayerDied == false ){
		PlayerDied = true;
		Died = true;
		Shoot = false;
		UnderAttack = false;
		transform.tag = "Untagged";
		animation.Play(Die);
	  }
	}
}
