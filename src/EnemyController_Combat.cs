using UnityEngine;
public partial class EnemyController : MonoBehaviour{
	public void Attacking(){
		var soldier=Target.GetComponent(typeof(PC_Player)) as PC_Player;
		var player=Target.GetComponent(typeof(Player_Damages)) as Player_Damages;
		// A dead target is let go, and the enemy looks for the next one.
		if((soldier!=null && soldier.Health<=0) || (player!=null && player.PlayerHealth<=0)){
			if(soldier!=null) soldier.UnderAttack=false;
			Target=null;
			StartAttaking=false;
			CheckForTheEnemy();
			return;
		}
		// The shoot clip's event calls Scratch, which deals the damage.
		if(Time.time>AttackingTimer){
			AttackingTimer=Time.time+AttackngRate;
			CurrentAnimation=Shoot;
			audio.clip=Sound_Attack;
			audio.Play();
		}
	}
	public void GetDamage(UnityScript.Lang.Array ArrayInfo){
		GetDamage(int.Parse(ArrayInfo[0].ToString()));
	}
	// Bullets send the damage alone.
	public void GetDamage(int Damage){
		if(Health<=0) return;
		Health-=Damage;
		Instantiate(Blood,transform.position,Quaternion.identity);
		// Dies once: the die clip and sound play, it acts no more, is no longer an enemy for the
		// soldiers, and goes when the clip ends.
		if(Health<=0){
			tag="Untagged";
			if(Target!=null && Target.tag=="PCPlayer") ((PC_Player)Target.GetComponent(typeof(PC_Player))).UnderAttack=false;
			Target=null;
			StartMoving=false;
			StartAttaking=false;
			MoveToPosition=false;
			CurrentAnimation=Die;
			animation.Play(Die);
			audio.clip=Sound_Die;
			audio.Play();
			Destroy(gameObject,animation[Die].length);
		}
	}
}
