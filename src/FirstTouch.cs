/*
 * On the first click it hides CrossyBelrenix and TopScore and starts PlayerParent's animator, then
 * after 1.5 seconds stops it, moves GasLeak and Splash under Sphere and disables this component.
 */
using UnityEngine;
using System.Collections;

public class FirstTouch : MonoBehaviour {

public GameObject Hand;

public GameObject CrossyBelrenix;

public GameObject PlayerParent;

public bool flag;

public int count;

public GameObject GasLeak;

public GameObject Splash;

public GameObject Rocket;

public GameObject Sphere;

public GameObject GroundExplosion;

public GameObject TopScore;

void Start()
{

}

void OnMouseDown()
{
 // flag is never cleared in this class, so later clicks do nothing.
 if(!flag)
 {
     Debug.Log("FirstTouch");
    CrossyBelrenix.SetActive(false);
    TopScore.SetActive(false);
    flag = true;
    if(count==0)
    {
    PlayerParent.GetComponent<Animator>().enabled = true;
    }
    count++;
    StartCoroutine(wait());
    }
    
}

IEnumerator wait()
{
 yield return new WaitForSeconds(1.5f);
 PlayerParent.GetComponent<Animator>().enabled = false;
 
 GasLeak.transform.parent = Sphere.transform;
 Splash.transform.parent = Sphere.transform;
  enabled = false;
}

}
