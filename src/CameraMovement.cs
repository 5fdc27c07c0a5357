/*
 * Drives the gameplay camera in LateUpdate. While MoveCamera is set, it eases toward the player's
 * z and keeps the starting x offset, speeding up when the player pulls ahead. If the player gets
 * too close, it reports a camera-overlap death to GameManager and drifts back 10 units.
 * MoveSideWise sets a lane target 12.9 units away, and a train death slides the camera left for 40
 * frames.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour 
{

	public GUITexture OpenTouch;
	public Transform MainPlayer;
	float MaxDis, InitialSpeed, CurrentSpeed;
	public GameObject Player;
	float CheckingTime = 0.5f;
	public bool MoveCamera = false;
	public bool MoveSideWiseFlag=false;
	int SideFactor = 0;
	public float TargetX;
	public float CameraMoveForTrainDieSpeed = 275f;
	public bool CameraMoveForTrainDie=false;
	public Camera[] BothCameras;
	bool FirstChecker=false;
	float InitialXBetweenCameraAndPlayer;
	int frameCount=0;
	public bool StopFrontMovement=false;
	public bool CameraOverlapFlag=false;
	float SideSpeed=2.2f;

	public GameObject GroundExplosion;

	Vector3 TargetCamOverlap;

	void Start()
	{
		InitialSpeed = 0.375f;	
		TargetX = transform.position.x;
		CurrentSpeed = InitialSpeed;
		// MaxDis is the starting forward gap to the player, and larger gaps speed the camera up in
		// proportion.
		MaxDis = Player.transform.position.z - transform.position.z;
		InitialXBetweenCameraAndPlayer = transform.position.x - Player.transform.position.x;
		Debug.Log ("InitialX: " + InitialXBetweenCameraAndPlayer);
	}

	void LateUpdate()
	{
		if(CameraOverlapFlag)
		{
		transform.position = Vector3.Lerp(transform.position,TargetCamOverlap,Time.smoothDeltaTime * 2f);
		}
		else if (MoveCamera) 
		{
					float Distance = Player.transform.position.z - transform.position.z;
							if (Distance > MaxDis) {
							// Example: with MaxDis 60 and a gap of 90, speed is 0.375 × 1.5 × 4.75
							// ≈ 2.67.
							CurrentSpeed = InitialSpeed * ( Distance / MaxDis ) * 4.75f;
							} else {

							CurrentSpeed = InitialSpeed;
						    }	
	
			
					if (MoveSideWiseFlag) 
						{

							transform.position = Vector3.Lerp (transform.position, new Vector3 (TargetX, transform.position.y, transform.position.z), Time.smoothDeltaTime * 1.25f);

						// Within 5 units of TargetX the side move ends and forward following
						// resumes.
						if(Mathf.Abs(transform.position.x-TargetX)<=5)
						{
						MoveSideWiseFlag = false;
						StopFrontMovement=false;
						Debug.Log ("OKBoss");
						}

					}
		
			if (!StopFrontMovement) 
			{
				
				transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, transform.position.y, Player.transform.position.z), Time.smoothDeltaTime * 0.11f * CurrentSpeed);
				transform.position = Vector3.Lerp (transform.position, new Vector3 (Player.transform.position.x + InitialXBetweenCameraAndPlayer, transform.position.y, transform.position.z), Time.smoothDeltaTime * 0.51f * CurrentSpeed);
				}

				if (Mathf.Abs (transform.position.x - Player.transform.position.x) >= 25) {
					CurrentSpeed *= 5f;
				} else {
					CurrentSpeed = InitialSpeed;
				}

				// Portrait screens let the player come within 48 units before the overlap death,
				// while landscape triggers at 54. Setting CurrentWindowName to GUI keeps this
				// check from firing again.
				if(Player.transform.position.z-transform.position.z<54 && GameManager.instance.CurrentWindowName!="GUI")
				{
				if(Screen.height>Screen.width)
					{
					if(Player.transform.position.z-transform.position.z<48 && GameManager.instance.CurrentWindowName!="GUI")
						{
						Debug.Log("ThisBlock");
						CameraOverlapFlag=true;
						// The overlap branch at the top of LateUpdate then eases the camera to
						// this point, 10 units back on z.
						TargetCamOverlap=transform.localPosition-new Vector3(0,0,10f);
						GameManager.instance.PlayerDieForCameraOverlap();
						GameManager.instance.CurrentWindowName = "GUI";
						MoveCamera = false;
						}
					}
					else
					{
					Debug.Log("ThisBlock1");
					CameraOverlapFlag=true;
					TargetCamOverlap=transform.localPosition-new Vector3(0,0,10f);
					GameManager.instance.PlayerDieForCameraOverlap();
					GameManager.instance.CurrentWindowName = "GUI";
					MoveCamera = false;
					}

				}

		}
	
		else if (GameManager.instance.CurrentWindowName == "WaterBoat" && !GameManager.instance.FixedBoat) 
		{
				
					// While a boat is not fixed, only z follows the player, at a slow fixed rate.
					transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, transform.position.y, Player.transform.position.z), Time.smoothDeltaTime * 0.1f * InitialSpeed);	
		}
		if (CameraMoveForTrainDie) 
			{
			MoveCamera=false;
			// Each frame moves left by Time.smoothDeltaTime × CameraMoveForTrainDieSpeed, capped
			// at 20 units, and MoveCamera stays cleared.
			transform.position = Vector3.MoveTowards(transform.position,transform.position+Vector3.left*20f,Time.smoothDeltaTime*CameraMoveForTrainDieSpeed);
			frameCount+=1;
				if(frameCount>=40)
					{
					CameraMoveForTrainDie=false;
					frameCount=0;
					}
			}
	
	}

	public void MoveSideWise(int factor)
		{
		MoveSideWiseFlag = true;	
		SideFactor = factor;
		// Example: factor −1 from x 100 gives TargetX 87.1.
		TargetX = transform.position.x + 12.9f*SideFactor;
		}


	void OnApplicationPause()
	{
		// Both pause and focus events set every listed camera's field of view to 10.
		foreach(Camera c in BothCameras)
		{
		c.fieldOfView=10f;
		}

	}

	void OnApplicationFocus()
	{
		foreach(Camera c in BothCameras)
		{
		c.fieldOfView=10f;
		}
	}

}
