/*
 * Adds 264 to the local z of every object whose collider enters this trigger, moving it ahead
 * rather than creating a new one.
 */
using UnityEngine;

public class ObjectPooling : MonoBehaviour {
	public GameObject[] Objects;
	
	public Vector3[] Objects1;

	GameObject CurrentObject;

	int count;
	int InitialCount;
	
	public int Rand;
	
	void Start () {
	}

	void OnTriggerEnter(Collider coll){
		CurrentObject = coll.gameObject;
		TransformParent ();
	}
	
	void TransformParent(){
		CurrentObject.transform.localPosition += new Vector3(0,0,264);
	}
}
