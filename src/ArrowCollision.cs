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
	}
}
