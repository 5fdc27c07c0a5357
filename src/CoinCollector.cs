/*
 * Turns a coin box into a reusable pickup. Touching the player plays a sound, hides the coin and
 * flies a collection effect toward a screen corner. After 2.5 seconds the manager is told of the
 * pickup, and 15.5 seconds later the coin and its collider return.
 */
using UnityEngine;
using System.Collections;

public class CoinCollector : MonoBehaviour 
{
	bool Collected;
	public GameObject CoinCollectionAnim;
	bool CoinAnim;
	Vector3 CoinCollectionInitial;
	public GameObject CoinMesh;
	float YSize;
	void Start()
	{
		CoinCollectionInitial = CoinCollectionAnim.transform.position;
		YSize = CoinCollectionAnim.transform.localScale.y;
	
	}
	void OnCollisionEnter(Collision coll)
	{
		// Collected blocks repeat pickups until waitToStart brings the coin back.
		if(coll.gameObject.tag == "Player" && !Collected)
		{
			if(Screen.height>Screen.width)
				{
				// Portrait screens halve the effect's height, based on the y scale saved in Start.
				CoinCollectionAnim.transform.localScale=new Vector3(CoinCollectionAnim.transform.localScale.x,YSize/2,CoinCollectionAnim.transform.localScale.z);		
				}
				else
				{
				CoinCollectionAnim.transform.localScale=new Vector3(CoinCollectionAnim.transform.localScale.x,YSize,CoinCollectionAnim.transform.localScale.z);
				}
			SoundManager.instance.PlayCoinSound();
				Collected = true;
				CoinMesh.SetActive(false);
				CoinCollectionAnim.SetActive(true);
				// Disabling the collider stops new collisions until the coroutine enables it
				// again.
				GetComponent<BoxCollider>().enabled=false;
				CoinAnim = true;
				StartCoroutine(waitToStart());
		}	
	}

	IEnumerator waitToStart()
	{
		yield return new WaitForSeconds (2.5f);

		PrizeAndCoinManager.instance.CoinBoxCollected();
		
		yield return new WaitForSeconds (15.5f);
		
		Collected=false;
		CoinMesh.SetActive(true);
		GetComponent<BoxCollider>().enabled=true;
	}

	void Update()
	{
	if(CoinAnim)
		{
		CoinCollectionAnim.transform.position = Vector3.Lerp(CoinCollectionAnim.transform.position,new Vector3(0.95f,0.93f,1),Time.smoothDeltaTime*2);
			
		// The target x is 0.95, so the effect stops once it passes 0.9295 and snaps back to its
		// start.
		if(CoinCollectionAnim.transform.position.x>=0.9295f)
			{
			CoinAnim=false;
			CoinCollectionAnim.SetActive(false);
			CoinCollectionAnim.transform.position=CoinCollectionInitial;
			}
		}
	}
	


	

}
