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
    public bool flag;
    private Transform ShowOnRoadParent;
    private Vector3 ShowOnRoadPosition;
    void Start()
    {
        instance = this;
        ShowOnRoadParent = ShowOnRoad.transform.parent;
        ShowOnRoadPosition = ShowOnRoad.transform.localPosition;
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
            // The first point past the best in a run shows the score on the road and removes that
            // marker 15 s later; GameManager.OnRestart clears flag. Each point past the best is
            // reported when authenticated.
            if(ScoreCount > PlayerPrefs.GetInt("TopScore"))
            {
                    if(flag==false)
                    {
                        flag=true;
                        ShowOnRoad.gameObject.SetActive(true);
                        ShowOnRoad.text = ScoreCount.ToString();
                        ShowOnRoad.transform.parent = null;
                        Debug.Log("ScoreCount11111111111111...."+ScoreCount);
                    StartCoroutine(DeleteShowOnRoad());
                    }
                    if(Authenticated == true)
                    {
                        Social.ReportScore(ScoreCount, "YOUR_LEADERBOARD_ID", (bool success) => {
                Debug.Log(success ? "Reported score successfully" : "Failed to report score");});
                    }
            }
    }

    IEnumerator DeleteShowOnRoad()
    {
        yield return new WaitForSeconds(15.0f);
        // Hides the marker and puts it back under its parent, so a later run's new best shows it again.
        ShowOnRoad.gameObject.SetActive(false);
        ShowOnRoad.transform.parent = ShowOnRoadParent;
        ShowOnRoad.transform.localPosition = ShowOnRoadPosition;
    }
}
