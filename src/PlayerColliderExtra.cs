/*
 * A secondary collider on a child of the character. Touching an object named Left or Right plays
 * Die on the parent's Animator, reports the collision and the top score, and shows GasLeak about
 * 0.9 s later with the flirt sound. It keeps no flag, so each new contact repeats the whole
 * sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerColliderExtra : MonoBehaviour
{
   public GameObject GasLeak;
    void OnCollisionEnter(Collision coll)
   {
       
        if(coll.gameObject.name == "Left" || coll.gameObject.name == "Right")
        {        
                transform.parent.GetComponent<Animator>().enabled = true;
                 transform.parent.GetComponent<Animator>().SetBool("Die",true);
                 GameManager.instance.PlayerCollided(coll.gameObject);
                 ScoreManager.instance.ShowTopScore();
                 StartCoroutine(GasLeakWait());
        }
   }
   IEnumerator GasLeakWait()
   {
        yield return new WaitForSeconds(0.5f);
        transform.parent.GetComponent<Animator>().SetBool("Die",true);
        yield return new WaitForSeconds(0.4f);
        SoundManager.instance.PlayFlirtSound();
        GasLeak.SetActive(true);
   }
}
