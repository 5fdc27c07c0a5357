/*
 * Behaviour with an empty Start and no other members.
 */
using UnityEngine;

public class Missile : MonoBehaviour {


	void Start () {
	
	}

}
