/*
 * Makes a clicked object act as a button. Pressing shrinks it to 0.8 scale, and releasing restores
 * it (0.8 × 1.25 = 1). After WaitingTime seconds it runs an action chosen by the object's name,
 * such as restarting, sharing, opening the prize window or a store page, messaging a receiver,
 * moving the camera, or showing a rewarded ad for 50 coins. Then it switches the listed objects
 * and their GUITextures on or off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;




public class Button:MonoBehaviour {


	public float WaitingTime=0;
	public GameObject[] ObjectsToEnable;
	public GameObject[] ObjectsToDisable;

	public GameObject Reciver;
	public string MethodName;
	public int TotalCoins;

	static Dictionary<string, int> dx;


	void Start ()
	{
		// Prefetches the rewarded ad so the getcoin case can find one available.
		HZIncentivizedAd.fetch("default");
	}

	void OnMouseDown()
	{
		Debug.Log("ButtonPressed");
		transform.localScale = transform.localScale * 0.8f;
	}
			
	void OnMouseUp()
	{
			transform.localScale = transform.localScale * 1.25f;	
			StartCoroutine(waitForSprite());		
	}



	IEnumerator waitForSprite()
	{
	yield return new WaitForSeconds(WaitingTime);
	ButtonFunction();	
	}

	void ButtonFunction()
		{
		Debug.Log("SaveBu"+gameObject.name);
		if (gameObject.name == "Character") 
		{
			if(GoogleAnalyticsV3.instance)
			{
			GoogleAnalyticsV3.instance.LogScreen("Character Selection Screen");
			Debug.Log("Character Selection Screen..............................");
			}

		}
		switch (gameObject.name) 
			{
					case ("PlayButton"):
								// CancelInvoke stops pending Invoke calls on this Button component
								// only.
								CancelInvoke();
								MainEnvironment.instance.OnRestart();
								break;
					
					case ("SaveButton"):
						Debug.Log("SaveButtonPressed");
						GetComponent<Share>().enabled = true;
						break;

					case("Prize"):
						PrizeAndCoinManager.instance.PrizeWindow();
						break;

		            case("Rate"):
						Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crossovertraffic");
						break;

					case("LeaderBoardButton"):
					// DontRequireReceiver means Reciver having no MethodName handler raises no
					// error.
					Reciver.SendMessage (MethodName, SendMessageOptions.DontRequireReceiver);

					Debug.Log("LeaderBoard Button Showing");
					break;

					case("Character"):
					// In portrait only, the main camera's x is set to 214.6 and its y and z are
					// kept.
					if(Screen.height>Screen.width)
						{
						Camera.main.transform.localPosition=new Vector3(214.6f,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
					
						}				
						break;

				 	case("getcoin"):
						Debug.Log("Jay bhole");                    
						// Offline, or with no rewarded ad loaded, nothing is shown and no coins
						// are granted.
						if (Application.internetReachability != NetworkReachability.NotReachable)
						{		
							if(HZIncentivizedAd.isAvailable("default")) 
							{
							// The coins come when the SDK reports the ad watched to the end, not when it opens.
							HZIncentivizedAd.setDisplayListener(delegate(string adState, string adTag) {
							if(adState != "incentivized_result_complete") return;
							TotalCoins=PlayerPrefs.GetInt("TotalCoins");
							TotalCoins=TotalCoins+50;
							PlayerPrefs.SetInt("TotalCoins",TotalCoins);
							PrizeAndCoinManager.instance.CoinNumberModified();
							});
                        	HZIncentivizedAd.show("default");
							Debug.Log("chal gaya");
							}
						}
						break;
	
			}




				// These toggles run after every case, including names that match no case.
				foreach (GameObject Obj in ObjectsToEnable)
				{
				Obj.SetActive(true);
				if(Obj.guiTexture)
					{
					Obj.GetComponent<GUITexture>().enabled=true;
					}
				}


				foreach (GameObject Obj in ObjectsToDisable)
				{
					Obj.SetActive(false);
					if(Obj.guiTexture)
					{
						Obj.GetComponent<GUITexture>().enabled=false;
					}
				}

		}	


}
