/*
 * Moves a boat along its local x axis and loops it back to a reset position. When the player
 * touches it, the player and the main camera are parented to it. Boarding shares state through
 * GameManager flags, the camera's MoveCamera switch and the parent's tag. It also starts a small
 * dip-and-rise bob and slides the player toward a fixed spot on the deck. Leaving restores camera
 * movement and, after half a second, clears the recorded boat group unless the player has boarded
 * again.
 */
using UnityEngine;
using System.Collections;

public class WaterBoat : MonoBehaviour
{
	GameObject ColliderParent;
	public float Speed = 11.5f;
	bool StartMovingPlayerInMid, JumpFlag;
	public Vector3 InitialPos;
	Vector3 InitialJumpPos, LastJumpPos;
	bool JumpDown;
	public bool flag = true;

	void Start()
	{
		InitialPos = transform.localPosition;
		// The loop restart uses z -0.32. The boat named "InitialBoat" restarts far back at -40.32
		// and removes itself after 15 s.
		InitialPos.z = -0.32f;
		if(name == "InitialBoat")
		{
			StartCoroutine(DestroyThis());
			InitialPos.z = -40.32f;
		}
		if(transform.parent.transform.parent.name == "Waters36" || transform.parent.transform.parent.name == "Waters33")
		{
			Speed = 15;
		}
	}

	IEnumerator DestroyThis()
	{
		yield return new WaitForSeconds(15);

		// Camera is unparented and a player still aboard goes back under PlayerParent first, so
		// destroying the boat does not take them with it.
		Camera.main.transform.parent = null;
		if (ColliderParent && ColliderParent.transform.parent == transform)
			ColliderParent.transform.parent = GameManager.instance.PlayerParent.transform;
		Destroy(gameObject);

	}


	void OnTriggerEnter(Collider coll)
	{
		if (flag && GameManager.instance.CurrentWindowName != "GUI" && coll.gameObject.tag == "Player")
		{
			GameManager.instance.FixedBoat = false;
			// Clearing flag blocks a second boarding until OnTriggerExit sets it again.
			flag = false;
			SoundManager.instance.PlayWaterLogSound();
			GameManager.instance.StartMovingPlayerInBoat = true;
			ColliderParent = coll.transform.parent.gameObject;
			ColliderParent.transform.parent = gameObject.transform;
			Camera.main.transform.parent = transform;
			transform.parent.tag = "DontCollideWithPlayer";
			GameManager.instance.CurrentWindowName = "WaterBoat";
			Debug.Log("Scale:" + coll.transform.localScale + coll.gameObject.name);
			StartMovingPlayerInMid = true;
			GameManager.instance.LeftStop = true;
			GameManager.instance.RightStop = true;
			InitialJumpPos = transform.localPosition;
			// The bob targets 0.16 below the boarding height. Jump lerps toward it and then back.
			LastJumpPos = InitialJumpPos + Vector3.up * -0.16f;
			JumpFlag = true;
			Camera.main.GetComponent<CameraMovement>().MoveCamera = false;
			GameManager.instance.iSTravellingWater =true;
		}
	}

	void Update()
	{
		transform.Translate(new Vector3(Time.smoothDeltaTime * Speed, 0, 0));
		// Once local z reaches 0.4, the boat snaps back to InitialPos, so it loops forever.
		if (transform.localPosition.z >= 0.4f)
		{
			transform.localPosition = InitialPos;
		}
		if (JumpFlag)
			Jump();
		if (StartMovingPlayerInMid && GameManager.instance.StartMovingPlayerInBoat)
		{
			ColliderParent.transform.localPosition = Vector3.Lerp(ColliderParent.transform.localPosition, new Vector3(0.08839496f, ColliderParent.transform.localPosition.y, ColliderParent.transform.localPosition.z), Time.smoothDeltaTime * 5.5f);
			ColliderParent.transform.localPosition = Vector3.Lerp(ColliderParent.transform.localPosition, new Vector3(ColliderParent.transform.localPosition.x, ColliderParent.transform.localPosition.y, 0.02459573f), Time.smoothDeltaTime * 5.5f);

			// Centring stops once the player's local z lies between -0.004 and 0.005.
			if (ColliderParent.transform.localPosition.z >= -0.004f)
			{
				if (ColliderParent.transform.localPosition.z <= 0.005f)
				{
					StartMovingPlayerInMid = false;
				}
			}
		}
	}

	void Jump()
	{
		// For example, starting at y 0, the boat sinks toward -0.16 until it passes -0.09. It then
		// sets JumpDown and rises toward 0, and the bob ends once it climbs back above -0.05.
		if (transform.localPosition.y >= -0.09 && JumpDown == false)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, LastJumpPos.y, transform.localPosition.z), (Time.smoothDeltaTime * 5));
		}
		else if (transform.localPosition.y <= -0.05)
		{
			JumpDown = true;
			transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x, InitialJumpPos.y, transform.localPosition.z), (Time.smoothDeltaTime * 5));
		}
		else
		{
			Debug.Log("JumpEnd");
			JumpFlag = false;
			JumpDown = false;
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if (GameManager.instance.CurrentWindowName != "GUI" && coll.gameObject.tag == "Player")
		{
			Camera.main.GetComponent<CameraMovement>().MoveCamera = true;
			Camera.main.GetComponent<CameraMovement>().TargetX = Camera.main.transform.localPosition.x;
		}
		
		if (coll.gameObject.tag == "Player")
		{
			GameManager.instance.CurrentWaterBoatFather = transform.parent.transform.parent.name;
			StartCoroutine(wait());

			StartMovingPlayerInMid = false;
		}
	}

	IEnumerator wait()
	{
		// If the player boards any boat within the half second, that boat clears its own flag.
		// Here, flag is only reset when this boat is boarded again, and then the recorded group
		// name is kept.
		flag = true;
		yield return new WaitForSeconds(.5f);
		if (flag) { GameManager.instance.CurrentWaterBoatFather = System.String.Empty;}
		transform.parent.tag = "Untagged";
	}
}
