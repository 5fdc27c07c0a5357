/*
 * Drives a play or unlock button for a character. A press shrinks the button texture and the
 * release restores it, then after WaitingTime ButtonFunction runs. When flag is true it starts the
 * character, swaps which objects are active and places the camera. When flag is false it unlocks
 * with saved coins if there are enough; otherwise inAppChecker passes a purchase string chosen by
 * the selection screen's count to GameBillingManagerExample.purchase.
 */
using UnityEngine;
using System.Collections;

public class PlayButtonCharacterSelect : MonoBehaviour {

	/// <summary>
	/// Delay in seconds between the release and ButtonFunction.
	/// </summary>
	public float WaitingTime;
	public  GameObject[] ObjectsToEnable;
	public GameObject[] ObjectsToDisable;
	/// <summary>
	/// Compared with the TotalCoins value stored in PlayerPrefs.
	/// </summary>
	public int CoinNeeded;
	public GameObject TouchCharacterGUI, PlayButtonTexture;

	/// <summary>
	/// True means the character can be played; false means a press first tries to unlock it.
	/// </summary>
	public bool flag = true;

	void Start () {
	
	}

	void OnMouseDown(){
		// 0.8 × 1.25 = 1, so a press followed by a release returns the texture to its original
		// scale.
		PlayButtonTexture.transform.localScale *= 0.8f;
	}
	void OnMouseUp(){
		PlayButtonTexture.transform.localScale *= 1.25f;
		// ButtonFunction runs WaitingTime seconds after the release, once the restored button has
		// been visible.
		StartCoroutine(waitForSprite());
	}
	IEnumerator waitForSprite(){
		yield return new WaitForSeconds (WaitingTime);
		ButtonFunction();

	}
	void ButtonFunction(){
		if (flag) {
			// The character is started before the object lists are switched.
			CharacterStart.instance.StartCharacter ();
			foreach (GameObject Obj in ObjectsToEnable) {
				Obj.SetActive (true);
				// guiTexture is null on objects without a GUITexture, so only objects that have
				// one get it enabled.
				if (Obj.guiTexture) {
					Obj.GetComponent<GUITexture> ().enabled = true;
				}
			}
			// Disabling runs after enabling, so an object listed in both arrays ends up inactive.
			foreach (GameObject Obj in ObjectsToDisable) {
				Obj.SetActive (false);
				if (Obj.guiTexture) {
					Obj.GetComponent<GUITexture> ().enabled = false;
				}
			}
			// Both orientations set the same x of 214.6, which is also the x GameManager.OnRestart
			// uses for the camera; y and z are kept.
			if (Screen.height > Screen.width) {
				Camera.main.transform.localPosition = new Vector3 (214.6f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
			} else {
				Camera.main.transform.localPosition = new Vector3 (214.6f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
			}
		} else {
			// GetInt returns 0 when the key is missing, so without saved coins any positive
			// CoinNeeded leads to inAppChecker. No coins are subtracted in this method.
			if (PlayerPrefs.GetInt ("TotalCoins") >= CoinNeeded) {
				TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen> ().CharacterUnlockedSuccess (true);
				// After an unlock, the next release takes the play branch instead of checking
				// coins again.
				flag = true;
			} else {
				inAppChecker ();
			}
		}
	}
	/// <summary>
	/// Reads count from TouchForCharacterSelectionScreen and passes the string whose trailing
	/// number equals count. Only counts 1 to 50 match, and the chain stops at the first equal test.
	/// </summary>
	void inAppChecker(){
		if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==1){
			// Count 1 passes the string ending in char1, and each later branch follows the same
			// pattern.
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char1");
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==2){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char2");
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==3){
			
			// The component is fetched again in every condition, so each test reads the current
			// count; reaching count n takes n lookups.
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char3");
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==4){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char4");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==5){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char5");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==6){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char6");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==7){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char7");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==8){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char8");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==9){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char9");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==10){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char10");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==11){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char11");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==12){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char12");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==13){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char13");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==14){
			// The suffixes rise by exactly one per branch, so count 14 passes the char14 string.
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char14");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==15){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char15");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==16){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char16");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==17){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char17");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==18){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char18");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==19){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char19");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==20){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char20");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==21){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char21");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==22){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char22");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==23){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char23");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==24){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char24");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==25){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char25");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==26){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char26");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==27){
			// Only whole-number equality is tested; there is no range check or default branch.
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char27");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==28){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char28");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==29){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char29");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==30){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char30");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==31){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char31");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==32){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char32");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==33){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char33");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==34){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char34");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==35){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char35");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==36){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char36");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==37){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char37");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==38){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char38");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==39){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char39");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==40){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char40");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==41){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char41");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==42){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char42");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==43){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char43");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==44){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char44");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==45){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char45");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==46){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char46");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==47){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char47");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==48){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char48");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==49){
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char49");
			
		}
		else if(TouchCharacterGUI.GetComponent<TouchForCharacterSelectionScreen>().count==50){
			// Count 50 is the last value handled. A count of 0, a negative count or one above 50
			// makes no purchase call, and the press then has no visible effect.
			GameBillingManagerExample.purchase("com.nar.crossovertraffic.char50");
			
		}
	}
}
