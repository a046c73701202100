using System;
using UnityEngine;

[Serializable]
public class CreateEnemy : MonoBehaviour {

    public bool Active = false;
    public Transform EnemyContainer;
    public Transform Enemy;

    public string Type = "DareWolf";
    public int Count = 5;
    public int CreatingTime = 5;
    public Vector3 GoToPostion;
    public void Update()
    {
        if (Active)
        {
            // Active is cleared at once so Update schedules only one chain of spawns. SpawnEnemy
            // then schedules itself again.
            Active = false;
            Invoke("SpawnEnemy", 0.5f);
        }
    }

    public void SpawnEnemy()
    {
        // While paused no spawn happens and the count is kept. The call simply retries after
        // CreatingTime seconds.
        if (!GamePlay.StopGame)
        {            
            // Count drops before the check, so a Count of 5 gives five enemies, each CreatingTime
            // seconds apart after the first at 0.5 s.
            Count--;
            //Checks if every thing is alright and createing a new enemy orby interval            
            if (Count > 0)
            {
                Invoke("SpawnEnemy", CreatingTime);
            }
            else
                Active = false;
            //createing a new enemy.
            Transform CEditem = (Transform)Instantiate(Enemy, transform.position, Quaternion.identity);
            // Spawned enemies are parented under EnemyContainer. Only the "DareWolf" type is given
            // a target and set moving, and its prefab must carry an EnemyController.
            CEditem.transform.parent = EnemyContainer;
            if (Type == "DareWolf")
            {                
                ((EnemyController)CEditem.GetComponent(typeof(EnemyController))).MovingToThePosition = GoToPostion;
                //The enemy move to the desired position
                ((EnemyController)CEditem.GetComponent(typeof(EnemyController))).MoveToPosition = true;
                ((EnemyController)CEditem.GetComponent(typeof(EnemyController))).StartMoving = true;
            }
        }
        else
            Invoke("SpawnEnemy", CreatingTime);
    }
}
