/*
 * Waits WaitingTime seconds after Start, then destroys every object in ObjectsToDestroy. An empty
 * array destroys nothing.
 */
using UnityEngine;
using System.Collections;

public class DestroyObjectAfterCertainTime : MonoBehaviour
{
	public GameObject[] ObjectsToDestroy;
	public float WaitingTime;
	// Use this for initialization
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(WaitingTime);

		foreach(GameObject Obj in ObjectsToDestroy)
			{
			Destroy(Obj);
			}
	}
	

}
