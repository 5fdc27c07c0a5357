/*
 * A trigger that ends the run when an object tagged Player enters it: it reports the collision and
 * the top score and sets Die on that object's Animator.
 */
using UnityEngine;

public class PlayerMaxPosTracker : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

   void  OnTriggerEnter(Collider coll)
   {
        if(coll.gameObject.tag == "Player")
        {
            Debug.Log("MaxCollided");
               GameManager.instance.PlayerCollided(coll.gameObject);
               ScoreManager.instance.ShowTopScore();
               coll.gameObject.GetComponent<Animator>().SetBool("Die",true);
        }
   }
}
