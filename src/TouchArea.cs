/*
 * Turns a press, drag and release on this object's collider into one hop. OnMouseDown rejects
 * presses within 0.125 s of the last accepted one or on the GUI window, sets animation speed from
 * the gap between presses, and calls GamePlayButtonDown shortly after. OnMouseDrag sums pointer
 * motion, and OnMouseUp turns that sum into Forward, Backward, Left or Right. It then rotates the
 * player's parent to face that way and calls GamePlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TouchArea : MonoBehaviour
{   private string LastDirection=string.Empty;
    private bool MouseForwardChecker=true;
    public bool FirstTouch = true;
    /// <summary>
    /// Net pointer motion in pixels during the current press; it is reset on each accepted press.
    /// </summary>
    private Vector3 TotalPosDiffInOneTouch = Vector3.zero;
    public GameObject Player;
    /// <summary>
    /// Level time of the last accepted press. It starts at 0, so presses in the first 0.125 s after
    /// load are rejected.
    /// </summary>
    private float LastTouchtime;
    /// <summary>
    /// False after a rejected press, so that press's drag and release are ignored.
    /// </summary>
    private bool isTouchCount = true;
    private Vector3 mouseStore;
    private bool DragFlag;
    private string DirectionStore;
    private CameraMovement CamMov;
    void Start()
    {
            CamMov = Camera.main.gameObject.GetComponent<CameraMovement>();
    }
    void OnMouseDown()
    {
        // Quicker taps play faster. A gap of 0.4 s gives speed 1.05 and AnimSpeed 0.15, 0.25 s
        // gives 1.25 and 0.12, and 0.15 s gives 1.65 and 0.075.
        if(Time.timeSinceLevelLoad - LastTouchtime >= 0.125f && GameManager.instance.CurrentWindowName != "GUI")
           {
            Player.GetComponent<Animator>().SetBool("Moving",false);
            Player.GetComponent<Animator>().SetBool("MoveForward",false);
            GameManager.instance.isIdle = false;
            if(Time.timeSinceLevelLoad - LastTouchtime >= 0.3f)
            {
                Player.GetComponent<Animator>().speed = 1.05f;
                GameManager.instance.AnimSpeed = 0.15f;
            }
            else if(Time.timeSinceLevelLoad - LastTouchtime >= 0.225f)
            {
               Player.GetComponent<Animator>().speed = 1.25f;
               GameManager.instance.AnimSpeed = 0.12f;
            }
            else
            {
               Player.GetComponent<Animator>().speed = 1.65f;
               GameManager.instance.AnimSpeed = 0.075f;
            }
            SoundManager.instance.PlayTouchSound();
            isTouchCount =true;
            StartCoroutine(wait());
            LastTouchtime = Time.timeSinceLevelLoad;    
            // Starting point for the deltas that OnMouseDrag adds up.
            mouseStore = Input.mousePosition; 
            MouseForwardChecker =true;
            TotalPosDiffInOneTouch = Vector3.zero;
        }
        else{
            isTouchCount = false;
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.005f);
        GameManager.instance.GamePlayButtonDown();
    }
    void OnMouseUp()
    {
           if(isTouchCount == true && GameManager.instance.CurrentWindowName != "GUI")
           {
               DragFlag = false;
               float horizontalDrag = Mathf.Abs(TotalPosDiffInOneTouch.x);
               float verticalDrag = Mathf.Abs(TotalPosDiffInOneTouch.y);
               // Vertical wins unless horizontal exceeds it by more than 30 px. A drag of x 40, y
               // 20 gives −20, so Forward; x 60, y 10 gives −50, so Right. A tap without drag
               // gives Forward.
               if(verticalDrag-horizontalDrag >=  -30.0f)
               {
                  if(TotalPosDiffInOneTouch.y >= -15)
                  {
                        DirectionStore = "Forward";
                  }
                  else
                  {
                        DirectionStore = "Backward";
                  }
               }
               else
               {
                      // Reaching this branch needs |x| more than 30 above |y|, so x is never zero
                      // here and a direction is always set.
                      if(TotalPosDiffInOneTouch.x > 0)
                      {
                          DirectionStore = "Right";
                      }
                      else if(TotalPosDiffInOneTouch.x < 0)
                      {
                             DirectionStore = "Left";
                      }
               } 
               // The first accepted release always moves forward and starts the camera.
               if(FirstTouch == true)
               {
                   CamMov.MoveCamera = true;
                   DirectionStore = "Forward";
                   FirstTouch = false;
               }
                    // On the WaterBoat window, sideways input becomes Forward.
                    if(GameManager.instance.CurrentWindowName == "WaterBoat")
                    {
                        if(DirectionStore == "Left" || DirectionStore == "Right")
                            {
                                DirectionStore = "Forward";
                            }
                    }
               GameManager.instance.MovingDirection = DirectionStore;
               if(GameManager.instance.CurrentWindowName != "GUI")
               {
                    // Yaw per direction: 0 for forward, 180 for backward, −90 for left and 90 for
                    // right. The parent is rotated, so the player keeps its own local rotation.
                    switch(DirectionStore)
                    {
                        case "Forward":
                        Player.transform.parent.transform.localEulerAngles = new Vector3(0.0f,0.0f,0.0f);
                        break;
                        case "Backward":
                        Player.transform.parent.transform.localEulerAngles = new Vector3(0.0f,180.0f,0.0f);
                        break;
                        case "Left":
                        Player.transform.parent.transform.localEulerAngles = new Vector3(0.0f,-90.0f,0.0f);
                        break;
                        case "Right":
                        Player.transform.parent.transform.localEulerAngles = new Vector3(0.0f,90.0f,0.0f);
                        break;
                    } 
               }
               
                GameManager.instance.GamePlay();
        }
    }
    void OnMouseDrag()
    {
        if(isTouchCount == true)
        {
          
                // Since mouseStore moves along with the pointer, the sum equals the net movement
                // since the press.
                TotalPosDiffInOneTouch += Input.mousePosition - mouseStore;
                mouseStore = Input.mousePosition;
        }
    }
}
