/*
 * Each enable waits one second, plus two more while PhotoFrame is shown, then turns on random
 * entries of TopMidBottomGUI and sometimes the leaderboard entry.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour {

public GameObject[] TopMidBottomGUI; //0 means top 1 means mid 2 means bottom 3 menas lb

public GameObject PhotoFrame;

public GameObject LeaderBoard;

int count,countForLeaderBoard=4,countForLeaderBoardAgain=3;
void OnEnable()
{
LeaderBoard.SetActive(false);
count++;
StartCoroutine(InitialWait());
}

IEnumerator InitialWait()
{
yield return new WaitForSeconds(1.0f);
if(PhotoFrame.activeSelf)
{
StartCoroutine(wait());
}
else
{
RandomizeGUI();
}
}

IEnumerator wait()
{
yield return new WaitForSeconds(2.0f);
RandomizeGUI();
}

void RandomizeGUI()
{
// Indices 0 to 2 only; both picks may match, showing a single entry.
TopMidBottomGUI[Random.Range(0 , 3)].SetActive(true);
TopMidBottomGUI[Random.Range(0 , 3)].SetActive(true);
// Shown on the 4th enable, then every 3rd after: 7th, 10th.
if(count>=countForLeaderBoard)
{
Debug.Log("count1" +countForLeaderBoard);
TopMidBottomGUI[3].SetActive(true);
countForLeaderBoard = countForLeaderBoardAgain;
count=0;
}
}


void OnDisable()
{
TopMidBottomGUI[3].SetActive(false);
}


}
