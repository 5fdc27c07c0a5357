/*
 * Moves randomly picked Environments entries to their local origin at start; one entry may be
 * picked repeatedly.
 */
using UnityEngine;

public class Environment : MonoBehaviour {

public GameObject[] Environments;

int count;

int StartingPoint = -140;

void Start()
{
count = Environments.Length;
for(int i=0;i<=Environments.Length;i++)
{
Environments[Random.Range(0,Environments.Length)].transform.localPosition = new Vector3();

}
}



}
