/*
 * Trigger handler: sets Global.ArrTerCol when touching ground2, and records the first Enemy-tagged
 * object hit and the time.
 */
using UnityEngine;

public class ArrowCollision : MonoBehaviour 
{
	void  Start () 
    {
	}
	
	void  Update () 
    {
	
	}

	void OnTriggerEnter(Collider col)
	{ if (col.gameObject.name=="ground2")
		{
			Global.ArrTerCol=true;	
		}
		if (col.gameObject.tag=="Enemy" && Global.KilledEnemy=="")
		{
			Global.KilledEnemy=col.gameObject.name;
			Global.isEnemyCol=true;
			Global.KillTime=Time.time;
		}
	}
}
