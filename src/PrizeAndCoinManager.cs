/*
 * Singleton that keeps the coin total in the PlayerPrefs key TotalCoins and copies it into every
 * CoinGUI label. PrizeWindow awards a random 5–14 coins after 4.5 s, and 2.5 s later switches the
 * finish objects on and off. CoinBoxCollected adds a single coin per box, and CoinNumberModified
 * re-reads the saved total into the labels and the field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrizeAndCoinManager : MonoBehaviour
{
    public int Coin;
    public GUIText EarnedCoinText;
    /// <summary>
    /// Assigned in Start, so any call through it before this Start runs finds null.
    /// </summary>
    public static PrizeAndCoinManager instance;
    public int TotalCoins;
    public GameObject[] ObjectsToEnableAfterFinish;
    public GameObject[] ObjectsToDisableAfterFinish;
    public GameObject CoinEffect;
    public GameObject CoinBox;
    public bool CoinBoxFlag;
    public GameObject ObjectPooling;
    public Vector3 InitialDis;
    private float CoinBoxGenerationTime = 15.0f;
    public GameObject MainPlayer;
    public GUIText[] CoinGUI;
    void Start()
    {
        // Offset from ObjectPooling to the coin box, captured once at start.
        InitialDis = CoinBox.transform.position - ObjectPooling.transform.position;
        instance = this;
        // GetInt returns 0 for a missing key, so a first run starts with zero coins.
        TotalCoins = PlayerPrefs.GetInt("TotalCoins");
        foreach(GUIText CoinText in CoinGUI)
        { 
        CoinText.text = TotalCoins.ToString();
        }

    }

    public void PrizeWindow()
    {
            StartCoroutine(wait());
    }

    IEnumerator wait()
    {
            yield return new WaitForSeconds(4.5f);
            RandomCoin();

    }

    private void RandomCoin()
    {
        // The int overload excludes the upper bound, so the roll is 5–14. For example, a total of
        // 20 and a roll of 7 gives 27, which is saved and shown.
        Coin = Random.Range(5,15);    
        TotalCoins = TotalCoins + Coin;
        EarnedCoinText.text = "You've earned " + Coin + " Coins";
        PlayerPrefs.SetInt("TotalCoins",TotalCoins);
        EarnedCoinText.gameObject.SetActive(true);
         foreach(GUIText CoinText in CoinGUI)
        { 
        CoinText.text = TotalCoins.ToString();
        }
        StartCoroutine(WaitBeforeFinish(2.5f));
    }
    IEnumerator WaitBeforeFinish(float timer)
    {
         yield return new WaitForSeconds(timer);

        foreach(GameObject Obj in ObjectsToEnableAfterFinish)
        {
            Obj.SetActive(true);  
        }

        foreach(GameObject Obj in ObjectsToDisableAfterFinish)
        {
            Obj.SetActive(false);  
        }
    }

    /// <summary>
    /// Adds one coin per box, shows it in every coin label and saves the new total.
    /// </summary>
    public void CoinBoxCollected()
    {
         // Hides the single coin box; nothing in this class shows it again.
         CoinBox.SetActive(false);
         TotalCoins++;
        foreach(GUIText CoinText in CoinGUI)
        { 
        CoinText.text = TotalCoins.ToString();
        }     
        PlayerPrefs.SetInt("TotalCoins",TotalCoins);   
    }

    /// <summary>
    /// Reads PlayerPrefs rather than the field, so the labels and TotalCoins follow the saved
    /// value.
    /// </summary>
    public void CoinNumberModified()
    {
        foreach(GUIText CoinText in CoinGUI)
        {
        CoinText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        }
        TotalCoins = PlayerPrefs.GetInt("TotalCoins");
    }
}
