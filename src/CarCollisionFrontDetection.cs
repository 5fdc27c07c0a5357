/*
 * Logs any collision with an object tagged Player, together with the parent's name. Start and
 * Update are empty.
 */
using UnityEngine;

public class CarCollisionFrontDetection : MonoBehaviour 
{
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.tag=="Player")
		{
		Debug.Log(gameObject.transform.parent.name+"Collided with: "+coll.gameObject.name+" : "+ coll.gameObject.tag);	
		}
	}
}
