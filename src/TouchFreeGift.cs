/*
 * Shows a gift box that switches between two idle animation states every second until it is
 * tapped. The first tap plays a vibrate animation, and two seconds later the box is hidden, coins
 * are scattered and a text object appears. OneTouch gates both the idle loop and the tap, so later
 * taps do nothing.
 */
using UnityEngine;
using System.Collections;

public class TouchFreeGift : MonoBehaviour
{
  public GameObject GiftBox;
  public Transform Coin, CoinPrefab;
  public GameObject Text;
  Animator anim;

  void Start()
  {
	  anim = GiftBox.GetComponent<Animator>();
	StartCoroutine(IdleAnimRotate());
  }

  IEnumerator IdleAnimRotate()
  {
	yield return new WaitForSeconds(1);
	if(OneTouch)
	{
	  if(IdleNext)
	  {
		anim.SetBool("GiftBoxIdle",true);
		anim.SetBool("GiftBoxNone", false);
		IdleNext = false;

	  }
	  else
	  {
		  anim.SetBool("GiftBoxNone",true);
		  anim.SetBool("GiftBoxIdle",false);
		  IdleNext = true;

	  }

	// Each pass starts a fresh coroutine, and the chain ends after the first tap clears OneTouch.
	StartCoroutine(IdleAnimRotate());
	}
  }

	bool OneTouch = true;
  void OnMouseUp()
  {
	  if(OneTouch)
	  {
		  OneTouch = false;
	anim.SetBool("GiftBoxVibrate", true);
	anim.SetBool("GiftBoxNone",false);
	anim.SetBool("GiftBoxIdle",false);

	StartCoroutine(GiftBoxBlast());
	  }
  }
  bool IdleNext = true;

  IEnumerator GiftBoxBlast()
  {
	  yield return new WaitForSeconds(2);
	GiftBox.SetActive(false);
	// The inclusive bound spawns 31 coins, each offset randomly by up to 2 units in x and y around
	// Coin.
	for(int i = 0;i <= 30; i++)
	{
		Instantiate(CoinPrefab, new Vector3(Coin.position.x + Random.Range(-2f,2f), Coin.position.y + Random.Range (-2f,2f), Coin.position.z), Coin.transform.rotation);
	}
	Text.SetActive(true);

  }
}
