/*
 * Handles the character's physics contacts. A CoinBox hit pays a coin. Any other hit, unless
 * tagged DontCollideWithPlayer, ends the run once: camera movement stops, the collider is
 * disabled, tag-specific death effects play (SideCollider, MidCollider), GameManager and
 * ScoreManager are told, and then name-specific effects run (Water, Train). Objects tagged
 * DontCollideWithPlayer are blockers instead: by name they set GameManager stop flags on enter and
 * stay and clear them on exit, and on the WaterBoat window some side blockers kill through
 * PlayerDieForBoatOverlap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
   /// <summary>
   /// Position of the parent, not of the character itself.
   /// </summary>
   private Vector3 pos;
   private Transform startParent;
   public GameObject WaterSplash;
   public GameObject Shadow;
   public GameObject SideCollisionEffect;
   /// <summary>
   /// Set true on the first deadly contact and not cleared anywhere in this class, Initialize
   /// included. Once set, later deadly contacts and blocker entries are ignored here.
   /// </summary>
   public bool flag=false;
   private string Dir;
   public GameObject GasLeak;
   public GameObject PlayerMother;
   void Start()
   {
        // Start parent and its position, captured once so Initialize can put the character back
        // there.
        startParent = transform.parent;
        pos = transform.parent.gameObject.transform.localPosition;
   }

   void OnCollisionEnter(Collision coll)
   {
         // CoinBox is tested before flag, so a coin box still pays out after death.
         if (coll.gameObject.tag == "CoinBox")
         {
              PrizeAndCoinManager.instance.CoinBoxCollected();
         }
        else 
         if (flag == false)
        {
             // Blockers never kill through this path; they only reach the name switch in the else
             // branch below.
             if (coll.gameObject.tag != "DontCollideWithPlayer") 
             {    
                  Debug.Log("Here");
                   // Setting flag and disabling the BoxCollider before anything else keeps this
                   // collider from running the death path a second time.
                   flag=true;
                   Camera.main.GetComponent<CameraMovement>().MoveCamera = false;
                   GetComponent<BoxCollider>().enabled = false;
                   if(coll.gameObject.tag == "SideCollider")
                   {
                    Debug.Log("SideCollision");
                    SoundManager.instance. PlayFlirtSound();
                    GetComponent<Animator>().enabled = false;
                    // Reparents the character to the hit object's parent so it moves with that
                    // object. This assumes the hit object has a parent.
                    transform.parent = coll.gameObject.transform.parent.transform;
                    // Scale grows by 2 on x and shrinks by 18 on z, relative to the current scale.
                    transform.localScale += new Vector3(2.0f,0.0f,-18.0f);     
                    Camera.main.GetComponent<CameraMovement>().CameraMoveForTrainDieSpeed = 20.0f;
                    Camera.main.GetComponent<CameraMovement>().CameraMoveForTrainDie = true;
                    Shadow.SetActive(false);
                   }
                   else if(coll.gameObject.tag == "MidCollider")
                   {
                    SoundManager.instance.PlayFlirtSound();
                    Debug.Log("MidCollision");  
                    GetComponent<Animator>().enabled = true;
                    GetComponent<Animator>().SetBool("Die",true);
                    Shadow.SetActive(false);
                    // The coroutine sets Die again after 0.5 s and, 0.4 s later, plays the squeeze
                    // sound and shows GasLeak.
                    StartCoroutine(GasLeakWait());
                   }
                   GameManager.instance.PlayerCollided(coll.gameObject);
                   ScoreManager.instance.ShowTopScore();
                   // Name checks are separate from the tag checks above, so one object can trigger
                   // both a tag effect and a name effect.
                   if(coll.gameObject.name == "Water")
                   {
                    SoundManager.instance.PlayWaterSplashSound();
                    WaterSplash.transform.position = this.transform.position;
                    // The splash is first placed at the character's world position, then moved
                    // 10.75 along local x and down 1 along local y.
                    WaterSplash.transform.localPosition = new Vector3(WaterSplash.transform.localPosition.x + 10.75f,WaterSplash.transform.localPosition.y - 1.0f,WaterSplash.transform.localPosition.z);
                    WaterSplash.SetActive(true);
                    PlayerMother.SetActive(false);
                    Shadow.SetActive(false);
                   }
                   else if(coll.gameObject.name == "Train")
                   {
                    SoundManager.instance.PlayFlirtSound();
                    PlayerMother.SetActive(false);
                    Shadow.SetActive(false);
                    // Parenting the effect to the camera keeps it on screen while the camera keeps
                    // moving.
                    SideCollisionEffect.transform.parent = Camera.main.transform;
                    SideCollisionEffect.SetActive(true);
                    // After 1 s the coroutine deactivates this whole GameObject, and that also
                    // stops its other coroutines.
                    StartCoroutine(SideCollisionEffectStop());
                    Camera.main.GetComponent<CameraMovement>().CameraMoveForTrainDie = true;
                   }
                   // Reads the hit object's parent name, so every deadly object needs a parent.
                   Debug.Log("Collided with: "+coll.gameObject.name + " : " + coll.gameObject.tag + " " + coll.gameObject.transform.parent.name); 
             }
             else
             {
                  // The mapping is crossed: TreeLeft sets RightStop and TreeRight sets LeftStop.
                  // Traffic lights block forward movement the same way TreeFront does.
                  switch(coll.gameObject.name)
                  {
                    case "TreeFront":
                            GameManager.instance.ForwardStop = true;
                        break;
                    case "TreeBack":
                            GameManager.instance.BackwardStop = true;
                        break;
                    case "TreeLeft":
                            GameManager.instance.RightStop = true;
                            Debug.LogError("TillHere");

                            // Only on the WaterBoat window, a side blocker under
                            // ObjectsToMoveStraightOnlyWidPlayer kills. It does this without
                            // setting flag.
                            if(coll.transform.parent.name == "ObjectsToMoveStraightOnlyWidPlayer")
                            {
                                if(GameManager.instance.CurrentWindowName == "WaterBoat")
                                {
                                    Debug.LogError("TillHere1");

                                   // The camera is detached before this object is deactivated, so
                                   // a camera parented under it is not deactivated along with it.
                                   Camera.main.transform.parent = null;
                                     GameManager.instance.PlayerDieForBoatOverlap();
                                     this.gameObject.SetActive(false);
                                }
                                 
                            }
                        break;
                    case "TreeRight":
                            GameManager.instance.LeftStop = true;
                             if(coll.transform.parent.name == "ObjectsToMoveStraightOnlyWidPlayer")
                             {
                                if(GameManager.instance.CurrentWindowName == "WaterBoat")
                                {
                                   Camera.main.transform.parent = null;
                                     GameManager.instance.PlayerDieForBoatOverlap();
                                     this.gameObject.SetActive(false);
                                }

                             }
                        break;
                   case "Train Traffic Lights":
                            GameManager.instance.ForwardStop = true;
                        break;
                  }
             }
        }
   }
   IEnumerator GasLeakWait()
   {
        yield return new WaitForSeconds(0.5f);
        GetComponent<Animator>().SetBool("Die",true);
        yield return new WaitForSeconds(0.4f);
        SoundManager.instance.PlaySqueezeSound();
        GasLeak.SetActive(true);
   }

   /// <summary>
   /// Clears the stop flags set on entry; Train Traffic Lights and TreeFront share ForwardStop, so
   /// leaving either clears it until OnCollisionStay sets it again for the other.
   /// </summary>
   void OnCollisionExit(Collision coll)
{
    switch(coll.gameObject.name)
    {
        case "TreeFront":
                GameManager.instance.ForwardStop = false;
            break;
        case "TreeBack":
                GameManager.instance.BackwardStop = false;
            break;
        case "TreeLeft":
                GameManager.instance.RightStop = false;
            break;
        case "TreeRight":
                GameManager.instance.LeftStop = false;
            break;
        case "Train Traffic Lights":
                GameManager.instance.ForwardStop = false;
            break;

    }
}

   /// <summary>
   /// Sets the stop flags again every contact frame, so leaving one of two touching trees or lights
   /// does not unblock that way.
   /// </summary>
   void OnCollisionStay(Collision coll)
   {
        switch(coll.gameObject.name)
        {
            case "TreeFront":
            case "Train Traffic Lights":
                    GameManager.instance.ForwardStop = true;
                break;
            case "TreeBack":
                    GameManager.instance.BackwardStop = true;
                break;
            case "TreeLeft":
                    GameManager.instance.RightStop = true;
                break;
            case "TreeRight":
                    GameManager.instance.LeftStop = true;
                break;
        }
   }

    /// <summary>
    /// Puts the character back under its start parent, restores that parent's stored position and
    /// clears Die; the death flag and the collider are not reset here.
    /// </summary>
    public void Initialize()
    {
        transform.parent = startParent;
        // Undoes the side-collision reparenting. It does not undo the scale change or the disabled
        // Animator.
        transform.parent.gameObject.transform.localPosition = pos;
        GetComponent<Animator>().SetBool("Die",false);
    }
    IEnumerator SideCollisionEffectStop()
    {
        yield return new WaitForSeconds(1.0f);
        this.gameObject.SetActive(false);
    }
}
