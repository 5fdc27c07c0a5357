/*
 * Runs one round of play: each call to GamePlay moves the player one grid step, the death methods
 * end in GUIWindow being shown, and OnRestart puts the scene back to its start layout. GamePlay
 * snaps the player's z with AdjustZ, then starts the wait coroutine, which picks a target in
 * newPos that Update eases toward. CurrentWindowName is the shared mode: "GUI" stops both stepping
 * and easing, and "WaterBoat" makes the next GamePlay take the player off the boat. The eagle
 * death runs frame by frame from Update through EagleInAction, and RestartLateJob finishes a
 * restart over the following 1.5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Set in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static GameManager instance;
	public GameObject Player, PlayerParent;

	/// <summary>
	/// Target local position for PlayerParent: wait sets it one step away, OnRestart sets it to the
	/// reset position, and Update eases toward it.
	/// </summary>
	public Vector3 newPos;
	/// <summary>
	/// Turns on the easing in Update; nothing in this class sets it back to false.
	/// </summary>
	bool SmoothMove;

	float InitialPlayerZPos;
	
	public GameObject GUIWindow;
	/// <summary>
	/// Mode checked by GamePlay, wait and Update: "GamePlay" allows steps, "WaterBoat" makes the
	/// next GamePlay leave the boat, and "GUI" blocks stepping and easing.
	/// </summary>
	public string CurrentWindowName;
	float PlayerLastZ, PlayerLastX;
	Animator PlayerAnimator;

	
	public float BoatEntryTime, BoatExitTime;

	public AnimationClip DuckMove;
	
	Vector3 PlayerExactParentPosition;

	public GameObject TouchGUI;
	/// <summary>
	/// Read by wait, where "Left", "Right", "Forward" and "Backward" choose a step; any other value
	/// leaves newPos unchanged.
	/// </summary>
	public string MovingDirection;
	public bool ChangedDirectionInLastFrame;
	public GUIText CurrentScore;

	public GameObject Eagle;
	bool EagleFlag;
	public GameObject Shadow;

	public CameraMovement CamMov;
	/// <summary>
	/// Each flag blocks the matching direction in wait; OnRestart clears all four, and leaving the
	/// boat clears Left and Right.
	/// </summary>
	public bool ForwardStop, BackwardStop, LeftStop, RightStop;


	public GameObject ObjectsToMoveStraightOnlyWidPlayer;


	float PlayerFixHeight;

	public GameObject PlayerComponent;

	public float PlayerComponentZ;

	/// <summary>
	/// False from GamePlayButtonDown until wait's first delay ends; wait checks it later to tell
	/// whether a new press came during the animation delay.
	/// </summary>
	public bool isIdle = true, StartMovingPlayerInBoat;

	public GameObject GroundExplosion;


	public GameObject Env;
	public Vector3 PositionToInstantiate, RotationToInstantiate, Scale;

	public GameObject PlayerMother, GreyScreen, GasLeak;

	public GameObject CrossyBelrenix;


	public float AnimSpeed;
	/// <summary>
	/// Scales the eagle's Lerp factor and grows by one each eagle frame; OnRestart sets it back to
	/// 1.
	/// </summary>
	int FrameCount=1;

	public GameObject Rocket, WaterSplash;
	public string CurrentWaterBoatFather;

	Vector3 MissileSpeed;

	int TimesPlayed;
		
	public Vector3 RocketInitial;

	public bool iSTravellingWater;

	public bool FixedBoat;

	Vector3 SplashInitial;

	Vector3 PlayerScale;
	
	
	void Start ()
	{

		Debug.Log ("diff" + (Player.transform.position - Eagle.transform.position));
		GameBillingManagerExample.init ();
		// PlayerScale, RocketInitial and SplashInitial are captured so OnRestart can restore the
		// player, rocket and splash.
		PlayerScale = Player.transform.localScale;
		RocketInitial = Rocket.transform.localPosition;
		SplashInitial = new Vector3 (11.53571f, -0.804008f, -0.04f);
		MissileSpeed = new Vector3 ((GroundExplosion.transform.position.x - (Eagle.transform.position.x + 6f)) / 52.8f, (GroundExplosion.transform.position.y - Eagle.transform.position.y) / 96.8f, (GroundExplosion.transform.position.z - Eagle.transform.position.z) / 52.8f);
		CamMov = Camera.main.gameObject.GetComponent<CameraMovement>();
		PlayerAnimator = Player.GetComponent<Animator>();
		instance = this;
		CurrentWindowName = "GamePlay";
		PlayerExactParentPosition = Player.transform.parent.gameObject.transform.localPosition;
		// GamePlay restores this height when leaving the boat, and AdjustZ writes this z back onto
		// PlayerComponent.
		PlayerFixHeight = Player.transform.parent.transform.localPosition.y;
		PlayerComponentZ = Player.transform.parent.localPosition.z;
	}	

	IEnumerator OnLevelWasLoaded ()
	{
		// Builds the environment from the Resources prefab with the inspector-set position, Euler
		// rotation and scale, then removes the grey screen a second later.
		Env = Instantiate (Resources.Load<GameObject> ("Main Environment"), PositionToInstantiate, Quaternion.Euler (RotationToInstantiate)) as GameObject;

		Env.transform.localScale = Scale;
		yield return new WaitForSeconds (1f);
		GreyScreen.gameObject.SetActive (false);
		GreyScreen.GetComponent<Animator>().enabled = false;


	}
	public void GamePlayButtonDown ()
	{
		isIdle = false;
		PlayerAnimator.SetBool ("MoveForward", false);
		PlayerAnimator.SetBool ("Moving", true);
	}
	

	public void GamePlay ()
	{
		if (CurrentWindowName == "GamePlay") {
			PlayerLastZ = PlayerParent.transform.localPosition.z;
			PlayerLastX = PlayerParent.transform.localPosition.x;
		} else if (CurrentWindowName == "WaterBoat") {
			Debug.Log("OnGameManager");
			// Leaving the boat: the parent goes back under PlayerParent and shifts by
			// PlayerFixHeight minus its current y, e.g. y 2 with PlayerFixHeight 3.9 moves it up
			// 1.9. The camera is detached at the same time.
			StartMovingPlayerInBoat = false;
			Player.transform.parent.transform.parent = PlayerParent.transform;
			Player.transform.parent.transform.Translate (0, PlayerFixHeight - Player.transform.parent.transform.localPosition.y, 0);
			Debug.Log("CheckZ: "+Player.transform.parent.transform.localPosition.z);
			Camera.main.transform.parent = null;
			CurrentWindowName = "GamePlay";
			PlayerAnimator.enabled = true;
			LeftStop = false;
			RightStop = false;
			if(MovingDirection == "Left" || MovingDirection == "Right"){
				MovingDirection = "Forward";
			}
		}
		// The snap comes before wait reads PlayerParent, so the new target is built from an
		// aligned z.
		AdjustZ ();
		PlayerAnimator.SetBool ("GetReady", false);
		PlayerAnimator.SetBool ("MoveForward", true);
		// WaitForSeconds always waits at least until a later frame, so the direction is read one
		// frame or more after this call.
		StartCoroutine (wait (0.0005f));



	}

	/// <summary>
	/// At or above 74.6, this rounds the local z to the nearest value of 74.6 plus a multiple of 6.
	/// For example, 85.6 gives rem 5 and rises to 86.6, while 82.6 gives rem 2 and drops to 80.6.
	/// Below 74.6 the C# remainder is negative, so the else branch raises z: 72.6 gives -2 and
	/// becomes 74.6.
	/// </summary>
	void AdjustZ ()
	{
		float rem = (PlayerParent.transform.localPosition.z - 74.6f) % 6;
		if (rem >= 3) {
			PlayerParent.transform.localPosition+= new Vector3 (0f, 0, 6 - rem);
		} else {
			PlayerParent.transform.localPosition-= new Vector3 (0, 0, rem);
		}
		PlayerComponent.transform.localPosition = new Vector3 (PlayerComponent.transform.localPosition.x, PlayerComponent.transform.localPosition.y, PlayerComponentZ);
	}
	
	/// <summary>
	/// After the timer it marks the player idle and sets newPos 5 to the side or 6 along z, unless
	/// the mode is "GUI" or that direction's stop flag is set.
	/// </summary>
	IEnumerator wait (float timer)
	{
		yield return new WaitForSeconds (timer);
		isIdle = true;
	
		if (CurrentWindowName != "GUI") {
			
			if (MovingDirection == "Left" && LeftStop == false) {
				newPos = new Vector3 (PlayerParent.transform.localPosition.x - 5, PlayerParent.transform.localPosition.y, PlayerParent.transform.localPosition.z);
				CamMov.MoveSideWise (-1);
				SmoothMove = true;
				
			} else if (MovingDirection == "Right" && RightStop == false) {
				newPos = new Vector3 (PlayerParent.transform.localPosition.x + 5, PlayerParent.transform.localPosition.y, PlayerParent.transform.localPosition.z);
				CamMov.MoveSideWise (1);
				SmoothMove = true;
				
			} else if (MovingDirection == "Forward" && ForwardStop == false) {
				// Forward and backward steps release the camera's front stop. Forward also scores
				// a point and moves ObjectsToMoveStraightOnlyWidPlayer by the same 6 units.
				Camera.main.GetComponent<CameraMovement> ().StopFrontMovement = false;
				newPos = new Vector3 (PlayerParent.transform.localPosition.x, PlayerParent.transform.localPosition.y, PlayerParent.transform.localPosition.z + 6);
				ScoreManager.instance.ScoreCountPlus ();
				SmoothMove = true;
				ObjectsToMoveStraightOnlyWidPlayer.transform.Translate (new Vector3 (0, 0, 6));
			
				
			} else if (MovingDirection == "Backward" && BackwardStop == false) {
				Camera.main.GetComponent<CameraMovement> ().StopFrontMovement = false;
				newPos = new Vector3 (PlayerParent.transform.localPosition.x, PlayerParent.transform.localPosition.y, PlayerParent.transform.localPosition.z - 6);
				// Only a score of 2 or more is lowered: 2 becomes 1, while 1 and 0 stay as they
				// are.
				if (ScoreManager.instance.ScoreCount >= 2) {
					ScoreManager.instance.ScoreCount--;
				}
				SmoothMove = true;
			}
			// The label is refreshed even when the direction was blocked and no step was taken.
			CurrentScore.text = ScoreManager.instance.ScoreCount.ToString ();
			InitialPlayerZPos = PlayerParent.transform.localPosition.z;
		
			yield return new WaitForSeconds (AnimSpeed);
			if(!isIdle){
				Debug.Log("isIdle: "+isIdle+" : "+AnimSpeed);
			}
			// The moving bools are cleared only if no new GamePlayButtonDown came during
			// AnimSpeed, so a quick second press keeps the animation running.
			if (isIdle) {
				
				PlayerAnimator.SetBool ("Moving", false);
				PlayerAnimator.SetBool ("MoveForward", false);
			}
			}
		
		

	}

	public void OnRestart ()
	{
		// Restarts are counted across sessions; a stored 4 becomes 5, calls ShowAd and is saved as
		// 0.
		if (PlayerPrefs.HasKey ("TimesPlayed")) {
			TimesPlayed = PlayerPrefs.GetInt ("TimesPlayed");
		}
		
		TimesPlayed++;
		if (TimesPlayed == 5) {
			AdManager.instance.ShowAd ();
			TimesPlayed = 0;
		}
		PlayerPrefs.SetInt ("TimesPlayed", TimesPlayed);
		CrossyBelrenix.SetActive (true);

		Camera.main.transform.localPosition = new Vector3 (214.6f, -185f, -10.05f);
		Player.GetComponent<Animator>().enabled = true;
		Player.GetComponent<Animator> ().SetBool ("Alive", true);
		Player.GetComponent<Animator> ().SetBool ("Die", false);
		Player.GetComponent<Animator> ().SetBool ("DieSide", false);
		Player.GetComponent<BoxCollider> ().enabled = true;
	
		// The Player, PlayerComponent and PlayerParent hierarchy is rebuilt before the fixed local
		// positions are written, since those positions are relative to these parents.
		Player.transform.parent = PlayerComponent.transform;
		PlayerComponent.transform.parent = PlayerParent.transform;

		PlayerParent.transform.localPosition =new Vector3 ( 182.5634f, -256.2253f, 80.89f);

		Player.transform.parent.transform.localPosition = new Vector3(-0.1310329f,3.868204f,-23.72272f);
		Player.transform.localPosition =  new Vector3(-0.1428415f,-6.65f,-0.9902474f);
		PlayerMother.transform.GetChild(0).transform.localPosition =  new Vector3(0f,-1.4f,0f);

		Debug.Log("MyPos: "+PlayerMother.transform.GetChild(0).transform.localPosition);


		// newPos must match the reset position, because SmoothMove stays true and Update would
		// otherwise ease the player back toward the old target.
		newPos = PlayerParent.transform.localPosition;

		CharacterStart.instance.Char.gameObject.transform.localPosition = CharacterStart.instance.PositionToInstantiate;
		CurrentWindowName = "GamePlay";
		Player.GetComponent<Player> ().flag = false;
		PlayerMother.gameObject.SetActive (true);
		// The eagle, a train or a boat tree hides the player, and most deaths hide the shadow.
		Player.SetActive (true);
		Shadow.SetActive (true);
		Camera.main.GetComponent<CameraMovement>().CameraMoveForTrainDie = false;
		Camera.main.GetComponent<CameraMovement> ().CameraOverlapFlag = false;
		Camera.main.GetComponent<CameraMovement> ().MoveSideWiseFlag = false;
		Camera.main.GetComponent<CameraMovement> ().MoveCamera = false;
		GroundExplosion.SetActive (false);

		EagleFlag = false;
		GameObject.Find("ObjectsToMoveStraightOnlyWidPlayer").transform.localPosition = new Vector3 ( 182.5634f, -256.2253f, 187.4809f);
		GasLeak.SetActive (false);
			
		TouchGUI.GetComponent<FirstTouch> ().enabled = true;
		TouchGUI.GetComponent<FirstTouch> ().flag = false;
		TouchGUI.GetComponent<TouchArea> ().FirstTouch = true;
		ScoreManager.instance.ScoreCount = 0;
		ScoreManager.instance.flag = false;
		ForwardStop = false;
		BackwardStop = false;
		LeftStop = false;
		RightStop = false;
		GreyScreen.SetActive (true);
		GreyScreen.GetComponent<Animator>().enabled = true;
		Rocket.transform.localPosition = RocketInitial;
		Rocket.SetActive (true);
		WaterSplash.transform.localPosition = SplashInitial;
		WaterSplash.SetActive (false);
		FixedBoat = false;

		Player.transform.localScale = PlayerScale;
		// FrameCount goes back to 1 so the next eagle starts slowly again.
		FrameCount = 1;
		StartCoroutine(RestartLateJob());
	}
	/// <summary>
	/// Finishes the reset in three 0.5 s stages: it re-applies the child position, clears
	/// MoveCamera again, then hides the grey screen and sets Alive to false.
	/// </summary>
	IEnumerator RestartLateJob(){
		yield return new WaitForSeconds(0.5f);
		PlayerMother.transform.GetChild(0).transform.localPosition =  new Vector3(0f,-1.4f,0f);
		yield return new WaitForSeconds(0.5f);
		Camera.main.GetComponent<CameraMovement>().MoveCamera = false;
		yield return new WaitForSeconds(0.5f);

		GreyScreen.gameObject.SetActive (false);
		GreyScreen.GetComponent<Animator>().enabled = false;
		Player.GetComponent<Animator> ().SetBool ("Alive", false);
	}

	void Update ()
	{
		if (SmoothMove == true && CurrentWindowName != "GUI") {

				// Each frame covers deltaTime × 10 of the remaining gap, about 1/6 at 60 fps, so
				// roughly 89% of a step is done after 0.2 s. Lerp clamps the factor at 1, so below
				// 10 fps the player jumps straight to newPos.
				PlayerParent.transform.localPosition = Vector3.Lerp (PlayerParent.transform.localPosition, newPos, Time.deltaTime * 10);
			
		}
		if (EagleFlag) {
			EagleInAction ();
		}
		
	}
	public void StartPlay ()
	{
		Player.GetComponent<Player> ().Initialize ();
	}
	
	public void PlayerCollided (GameObject CollidedWith)
	{	
			// Entering "GUI" freezes stepping and easing, and the result window appears 1.5 s
			// later.
			CurrentWindowName = "GUI";
		TouchGUI.SetActive (false);
		StartCoroutine (WaitForPlayerDie (1.5f));
			
		
	}
	public void PlayerDieForCameraOverlap()
	{
		Debug.Log("So its here");
		Transform explosionParent = GroundExplosion.transform.parent;
		// Parenting the explosion to Player with a zero local position puts it at the player's
		// world position. Restoring the old parent keeps that world position.
		GroundExplosion.transform.parent = Player.transform;
		GroundExplosion.transform.localPosition = Vector3.zero;
		GroundExplosion.transform.parent = explosionParent;

		Debug.Log ("Explo: " + GroundExplosion.transform.position);
		Eagle.SetActive (true);
		SoundManager.instance.PlayMissileSound ();
		EagleFlag = true;
	}
	public void PlayerDieForBoatOverlap(){
		// Unlike the other deaths, this one opens the result window at once.
		CurrentWindowName = "GUI";
		SoundManager.instance.PlayFlirtSound ();
		TouchGUI.SetActive (false);
		GUIWindow.SetActive (true);
	}
	void EagleInAction(){
		FrameCount++;
		// The factor grows with FrameCount, so the eagle speeds up: at 60 fps with FrameCount 100
		// it covers about 0.0167 × 0.15 × 100 ≈ 0.25 of the gap per frame.
		Eagle.transform.position = Vector3.Lerp (Eagle.transform.position, Player.transform.position, (Time.smoothDeltaTime * 0.15f)*FrameCount);
			// Both tests use signed differences, so an eagle level with, behind or below the
			// player on these axes counts as a hit. The window then follows 1.2 s later.
			if (Eagle.transform.position.z - Player.transform.position.z <= 2) {
				if (Eagle.transform.position.y - Player.transform.position.y <= 2) {
					EagleFlag = false;
					Player.SetActive (false);
					Shadow.SetActive (false);
					Eagle.SetActive (false);
					GroundExplosion.SetActive (true);
					CurrentWindowName = "GUI";
					TouchGUI.SetActive (false);
					StartCoroutine (WaitForPlayerDie (1.2f));
				}
			}
	}
	public void MissileComplete(){
		
	}
	
	IEnumerator WaitForPlayerDie (float timer)
	{
		yield return new WaitForSeconds (timer);
		Eagle.SetActive (false);
		GUIWindow.SetActive (true);
	}


	
}
