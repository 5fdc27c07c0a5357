/*
 * Shuffles the z positions of the objects in Objects by rotating the z table Objects1 by a random
 * offset, and restores FixEnvironments to FixPosition. OnRestart first rebuilds the table, then
 * rotates it, then hands over to GameManager.OnRestart.
 */
using UnityEngine;
using System;

public class MainEnvironment : MonoBehaviour {

	public GameObject[] Objects;

	public Vector3[] Objects1;

	public GameObject[] FixEnvironments;
	public Vector3[] FixPosition;
	GameObject CurrentObject;

	int count;
	int InitialCount;

	float ZExtra = 6f;
	
	public int Rand;

	public static MainEnvironment instance;
	
	void Start () {
		instance = this;
		foreach (GameObject Obj in Objects) {
			Objects1[InitialCount] = Obj.transform.localPosition;
			InitialCount++;
		}
		Rand = UnityEngine.Random.Range(0, 20);
		InitialCount = Rand;
		// Object i takes the z at index Rand + i, wrapping at 28; e.g. Rand 5 gives object 0 entry
		// 5 and object 23 entry 0.
		for (int i=0; i<=27; i++) {
			if(InitialCount>=28){
				InitialCount = 0;		
			}
			Objects[i].transform.localPosition = new Vector3(Objects[i].transform.localPosition.x,Objects[i].transform.localPosition.y,Objects1[InitialCount].z);
			InitialCount++;

			}
	}
	float initialZ = -210f;
	int FixCount;
	
	public void OnRestart(){
		InitialCount = 0;
		count = 0;
		initialZ = -210f;
		FixCount = 0;
		for (int i=0; i<=FixEnvironments.Length-1; i++) {
			FixEnvironments[i].transform.localPosition = FixPosition[i];
		}
		foreach (GameObject Obj in Objects) {
			// Entries are spaced ZExtra apart from -210, e.g. 28 objects get -210, -204 … -48.
			Objects1[InitialCount] = new Vector3 (Obj.transform.localPosition.x, Obj.transform.localPosition.y, initialZ);
			initialZ += ZExtra;
			InitialCount++;
		}
		
		Rand = UnityEngine.Random.Range(0, 28);
		InitialCount = Rand;
		for (int i=0; i<=Objects.Length-1; i++) {
			if (InitialCount >= Objects.Length) {
				InitialCount = 0;
			}
			Objects [i].transform.localPosition = new Vector3 (Objects [i].transform.localPosition.x, Objects [i].transform.localPosition.y, Objects1 [InitialCount].z);
			InitialCount++;
		}
		// The environment is reset before GameManager resets the player and score.
		GameManager.instance.OnRestart ();
	}
}
