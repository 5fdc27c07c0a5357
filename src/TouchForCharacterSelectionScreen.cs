/*
 * Runs a character carousel driven by horizontal mouse or touch drags. Drags build up a pixel
 * distance in PosStore, and each 20 pixels of travel triggers LeftSwipe or RightSwipe. A fast
 * release can queue extra swipes through tryScroll. Each swipe changes count, checks the lock
 * state, updates the name label and saved selection, and shifts the row of characters. Update
 * grows the centred character toward BigSize and adjusts font sizes when the screen orientation
 * flips.
 */
using UnityEngine;
using System.Collections;

public class TouchForCharacterSelectionScreen : MonoBehaviour
{
	Vector3 mouseStore;
	bool DragFlag;
	string DirectionStore;
	CameraMovement CamMov;
	string LastDirection = System.String.Empty;
	bool MouseForwardChecker = true;
	public GameObject[] AllCharacters;
	public int count;

	public Vector3 BigSize, NormalSize;
	public GUIText Name;
	public GameObject Lock;
	float lastpos;
	bool FirstTouch = true;
	Vector3 TotalPosDiffInOneTouch = Vector3.zero;
	bool isTouchCount = true;
	float LastTouchtime, PosStore;
	public GameObject PlayButton;
	public GUIText UnlockText, UnlockText1, NotEnoughCoin;
	bool firstDragFrame = true;

	public GUITexture PlayButtonTex;
	public Texture PlayButtonTextureOn, PlayButtonTextureOff;
	bool isUnlocked = true;
	public GUIText[] FontsToResize;
	public float fontSize;
	public bool LandScapeResizeFlag;
	public bool PortraitResizeFlag;
	public GameObject TopScore;
	bool isPortrait;
	public static TouchForCharacterSelectionScreen instance;
	public GameObject SwipeSound;
	Vector3 LandScapeBigSize;
	Vector3 PortraitBigSize;
	IEnumerator Start()
	{
		instance = this;
		// The landscape highlight size is 75% of the inspector BigSize; Update swaps between the
		// two sizes each frame to match the current screen shape.
		LandScapeBigSize = BigSize * 0.75f;
		PortraitBigSize = BigSize;
		foreach (GUIText text in FontsToResize)
		{
			text.gameObject.SetActive(false);
		}
		Name.gameObject.SetActive(true);
		SelectionProcess();
		if (Screen.width > Screen.height)
		{
			PortraitResizeFlag = true;
			isPortrait = true;
		}
		else
		{
			LandScapeResizeFlag = true;
			isPortrait = false;
		}
		CamMov = Camera.main.gameObject.GetComponent<CameraMovement>();
		// Character 0 gets the highlight scale and the down-and-forward offset here, which the
		// swipe methods later undo with the same vector when it leaves the centre.
		AllCharacters[0].transform.localScale = BigSize;
		AllCharacters[0].transform.localPosition += new Vector3(0, -0.04f, 0.05f);
		yield return new WaitForSeconds(0.3f);
	}

	void OnEnable()
	{
		TopScore.SetActive(false);
	}

	void OnMouseDown()
	{
		// A press within 0.2 s of the last accepted press does not reset the stored press state
		// and only clears isTouchCount.
		if (Time.timeSinceLevelLoad - LastTouchtime >= 0.2f)
		{
			isTouchCount = true;
			LastTouchtime = Time.timeSinceLevelLoad;
			mouseStore = Input.mousePosition;
			MouseForwardChecker = true;
			TotalPosDiffInOneTouch = Vector3.zero;
		}
		else
		{
			isTouchCount = false;
		}
		lastpos = 0;
	}

	void OnMouseDrag()
	{
		float currentpos = Input.mousePosition.x;
		if (firstDragFrame)
		{
			lastpos = currentpos;
			firstDragFrame = false;
		}
		// PosStore builds up horizontal movement across frames. For example, steps of -8, -7 and
		// -9 pixels give -8, -15 and then -24, which fires LeftSwipe on the third frame.
		float posDiff = currentpos - lastpos;

		PosStore += posDiff;
		lastpos = currentpos;

		if (Mathf.Abs(PosStore) > 20)
		{
			if (PosStore < -20)
			{
				LeftSwipe();
			}
			else if (PosStore > 20)
			{
				RightSwipe();
			}
		}
		// A swipe resets lastpos to 0, so lastpos is set again here to keep the next frame's
		// difference relative to this frame.
		lastpos = currentpos;
	}
	void OnMouseUp()
	{
		float currentpos = Input.mousePosition.x;
		float posDiff = currentpos - lastpos;
		// Only the last movement since the previous drag frame counts here, not the whole drag, so
		// just a fast final flick queues extra swipes.
		PosStore = posDiff;
		if (Mathf.Abs(PosStore) > 10)
		{
			StartCoroutine(tryScroll(PosStore));
		}
		firstDragFrame = true;
		PosStore = 0;
		lastpos = 0;
	}

	IEnumerator tryScroll(float deltaChange)
	{
		// Integer division gives one extra swipe per full 30 pixels. For example, a delta of -75
		// gives 2 left swipes 0.05 s apart, and a delta of 25 gives none.
		int extraSwipes = (int)(Mathf.Abs(deltaChange)) / 30;
		Debug.Log("deltachange = " + extraSwipes);
		while (extraSwipes > 0)
		{
			yield return new WaitForSeconds(0.05f);
			extraSwipes--;
			if (deltaChange < -10)
			{
				LeftSwipe();
			}
			else if (deltaChange > 10)
			{
				RightSwipe();
			}
			yield return 0;
		}

	}



	void LeftSwipe()
	{
		firstDragFrame = true;
		PosStore = 0;
		lastpos = 0;
		// Moving left on screen advances to the next index. At the end of the array, count is
		// clamped back to the last index, although the swipe sound still plays.
		count++;
		Instantiate(SwipeSound, Vector3.zero, Quaternion.identity);
		// CheckLock must run before SelectionProcess so isUnlocked reflects the new character and a
		// locked one is never saved as CurrentCharacter.
		if (count <= AllCharacters.Length - 1)
		{
			CheckLock();
			SelectionProcess();
			foreach (GameObject Character in AllCharacters)
			{
				// Every character moves 0.1 to the right, so the new index slides into the centre
				// slot.
				Character.transform.localPosition += new Vector3(0.1f, 0, 0);
			}

			AllCharacters[count].transform.localPosition += new Vector3(0, -0.04f, 0.05f);
			AllCharacters[count].GetComponent<Animator>().enabled = true;

			// The previous character is dropped to NormalSize at once, while Update grows the new
			// one gradually.
			AllCharacters[count - 1].transform.localScale = NormalSize;
			AllCharacters[count - 1].transform.localPosition -= new Vector3(0, -0.04f, 0.05f);
			AllCharacters[count - 1].GetComponent<Animator>().enabled = false;
		}
		else
		{
			count = AllCharacters.Length - 1;
		}
	}

	void Update()
	{
		if (Screen.height < Screen.width)
		{
			BigSize = LandScapeBigSize;
		}
		else
		{
			BigSize = PortraitBigSize;
		}

		// The lerp factor is about 0.29 per frame at 60 fps, so the centred character reaches
		// BigSize within a few frames.
		AllCharacters[count].transform.localScale = Vector3.Lerp(AllCharacters[count].transform.localScale, BigSize, Time.smoothDeltaTime * 17.5f);
		if (isPortrait = true)
		{
			// Each flag makes the ±12 font change happen once per orientation change. Going tall
			// with the flag set subtracts 12 and clears the flag, and going wide again adds 12 and
			// sets it.
			if (Screen.height > Screen.width && PortraitResizeFlag)
			{
				Debug.LogError("HereLa");
				PortraitResizeFlag = false;
				foreach (GUIText text in FontsToResize)
				{
					text.fontSize = text.fontSize - 12;
				}

			}
			else if (Screen.width > Screen.height && !PortraitResizeFlag)
			{
				Debug.LogError("HereLa1");
				PortraitResizeFlag = true;
				foreach (GUIText text in FontsToResize)
				{
					text.fontSize = text.fontSize + 12;
				}

			}
		}
		else
		{
			if (Screen.width > Screen.height && LandScapeResizeFlag)
			{
				Debug.LogError("HereLa2");
				LandScapeResizeFlag = false;
				foreach (GUIText text in FontsToResize)
				{
					text.fontSize = text.fontSize + 12;
				}

			}
			else if (Screen.height > Screen.width && !LandScapeResizeFlag)
			{
				Debug.LogError("HereLa3");
				LandScapeResizeFlag = true;
				foreach (GUIText text in FontsToResize)
				{
					text.fontSize = text.fontSize - 12;
				}

			}
		}
	}



	void RightSwipe()
	{
		firstDragFrame = true;
		Instantiate(SwipeSound, Vector3.zero, Quaternion.identity);
		PosStore = 0;
		lastpos = 0;
		// Mirrors LeftSwipe. Moving right steps back one index and clamps at 0.
		count--;
		if (count >= 0)
		{
			CheckLock();
			SelectionProcess();
			foreach (GameObject Character in AllCharacters)
			{
				Character.transform.localPosition -= new Vector3(0.1f, 0, 0);
			}


			AllCharacters[count].transform.localPosition += new Vector3(0, -0.04f, 0.05f);
			AllCharacters[count].GetComponent<Animator>().enabled = true;

			// count + 1 is the character that just left the centre. It gets its scale, offset and
			// animator reset.
			if (count <= AllCharacters.Length)
			{
				AllCharacters[count + 1].transform.localScale = NormalSize;
				AllCharacters[count + 1].transform.localPosition -= new Vector3(0, -0.04f, 0.05f);
				AllCharacters[count + 1].GetComponent<Animator>().enabled = false;
			}

		}
		else
		{
			count = 0;
		}
	}

	void SelectionProcess()
	{
		// A locked character is shown by name but never stored as the current character.
		if (isUnlocked)
			PlayerPrefs.SetString("CurrentCharacter", AllCharacters[count].gameObject.name);
		Name.text = AllCharacters[count].gameObject.name;
	}

	void CheckLock()
	{
		NotEnoughCoin.gameObject.SetActive(false);
		// Index 0 is always treated as unlocked. Any other character is unlocked only when
		// PlayerPrefs holds "Open" under its object name.
		if (PlayerPrefs.GetString(AllCharacters[count].name) == "Open" || count == 0)
		{
			isUnlocked = true;
			Lock.SetActive(false);
			PlayButtonTex.guiTexture.texture = PlayButtonTextureOn;
			UnlockText.gameObject.SetActive(false);
			UnlockText1.gameObject.SetActive(false);
			PlayButton.GetComponent<PlayButtonCharacterSelect>().flag = true;
		}
		else
		{
			isUnlocked = false;
			Lock.SetActive(true);
			PlayButtonTex.guiTexture.texture = PlayButtonTextureOff;
			UnlockText.text = 0.99 + " $ /";
			UnlockText1.text = 100 + " Coin";
			UnlockText.gameObject.SetActive(true);
			UnlockText1.gameObject.SetActive(true);
			PlayButton.GetComponent<PlayButtonCharacterSelect>().flag = false;
			// Locked characters disable the play button's flag and set a fixed cost of 100 coins
			// on it.
			PlayButton.GetComponent<PlayButtonCharacterSelect>().CoinNeeded = 100;
			Debug.Log("count" + count);
		}

	}

	public void CharacterUnlockedSuccess(bool isCoin)
	{
		Lock.SetActive(false);
		NotEnoughCoin.text = "Successfully Unlocked"; NotEnoughCoin.gameObject.SetActive(true);

		if (isCoin)
		{
			// A coin unlock deducts 100 from the saved total and keeps PrizeAndCoinManager's copy
			// in step. A non-coin unlock skips the deduction.
			int totalcoins = PlayerPrefs.GetInt("TotalCoins");
			totalcoins = totalcoins - 100;
			PrizeAndCoinManager.instance.TotalCoins = totalcoins;
			PlayerPrefs.SetInt("TotalCoins", totalcoins);
		}
		UnlockText.gameObject.SetActive(false);
		UnlockText1.gameObject.SetActive(false);
		PlayButtonTex.guiTexture.texture = PlayButtonTextureOn;
		PlayerPrefs.SetString("CurrentCharacter", AllCharacters[count].gameObject.name);
		// Marking the character "Open" lets CheckLock report it as unlocked on later swipes.
		PlayerPrefs.SetString(AllCharacters[count].name, "Open");
		PrizeAndCoinManager.instance.CoinNumberModified();
		GameObject.Find("PlayButtonChar").GetComponent<PlayButtonCharacterSelect>().flag = true;
	}

	public void CharacterUnlockedFailed()
	{
		NotEnoughCoin.gameObject.SetActive(true);
		NotEnoughCoin.text = "Not Enough Coin";
	}

}
