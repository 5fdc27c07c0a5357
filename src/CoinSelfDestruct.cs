/*
 * Destroys its object after a random delay between 0.75 and 3.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class CoinSelfDestruct : MonoBehaviour
{
	// Use this for initialization
	IEnumerator Start () 
	{
		yield return new WaitForSeconds(Random.Range(0.75f,3.2f));
		Destroy(gameObject);
	}
	

}
