using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tracks the running score and compares it against TopScore stored in PlayerPrefs.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public int ScoreCount;
    public GUIText CurrentScore;
    public GUIText TopScore;
    public static ScoreManager instance;
    public GameObject SaveButton;
    public TextMesh ShowOnRoad;
    public bool Authenticated;
    private bool flag;
    void Start()
    {
        instance = this;
        Social.localUser.Authenticate((bool success) => { Authenticated = success; });
    }

    public void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowTopScore()
    {
        // A new best enables Share, whose OnEnable takes the screenshot.
        if(ScoreCount > PlayerPrefs.GetInt("TopScore"))
        {    
              PlayerPrefs.SetInt("TopScore",ScoreCount);
              TopScore.text = "Top Score " + PlayerPrefs.GetInt("TopScore");
              SaveButton.GetComponent<Share>().enabled = true;
        }
        // Overwrites the text just set above with the shorter label.
        TopScore.text = "Top "+PlayerPrefs.GetInt("TopScore");
        TopScore.gameObject.SetActive(true);
    }

    public void ScoreCountPlus()
    {
            ScoreCount++;
            // A new best shows the score on the road, reports it when authenticated, and removes
            // that marker 15 s later.
            if(ScoreCount > PlayerPrefs.GetInt("TopScore"))
            {
                    if(flag==false)
                    {
                        flag=true;
                        ShowOnRoad.gameObject.SetActive(true);
                        ShowOnRoad.text = ScoreCount.ToString();
                        ShowOnRoad.transform.parent = null;
                        Debug.Log("ScoreCount11111111111111...."+ScoreCount);
                    if(Authenticated == true)
                    {
                        Social.ReportScore(ScoreCount, "YOUR_LEADERBOARD_ID", (bool success) => {
                Debug.Log(success ? "Reported score successfully" : "Failed to report score");});
                    }
                    StartCoroutine(DeleteShowOnRoad());
                    }
            }
            // Cleared on every call, so the branch above runs again for each point above the best.
            flag =false;
    }

    IEnumerator DeleteShowOnRoad()
    {
        yield return new WaitForSeconds(15.0f);
        // Destroys the marker, so a later new best would reference a destroyed object.
        Destroy(ShowOnRoad.gameObject);
    }
}
