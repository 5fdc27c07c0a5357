/*
 * Spawns the chosen character model under PlayerSphere. Start places the first entry, and
 * StartCharacter replaces it with the index held by TouchForCharacterSelectionScreen.
 */
using UnityEngine;
using System.Collections;

public class CharacterStart : MonoBehaviour
{
	public GameObject[] AllCharacters;
	public Vector3 PositionToInstantiate,RotationToInstantiate,Scale;
	public GameObject PlayerSphere;
	GameObject SelectedCharacter;
	public GameObject Char;
	public Light light;
	public static CharacterStart instance;
	// Use this for initialization
	IEnumerator Start () {
		instance = this;
		
		light.intensity=0.5f;

		SelectedCharacter = AllCharacters [0];
		Char = Instantiate (SelectedCharacter, PositionToInstantiate,Quaternion.Euler(RotationToInstantiate))  as GameObject;
		Char.transform.localScale = Scale;
		Char.transform.parent = PlayerSphere.transform;

		yield return new WaitForSeconds (2.5f);
	
	}
	
	public void StartCharacter()
		{	
		// Keeps the current model's rotation so the new character faces the same way.
		RotationToInstantiate = Char.transform.rotation.eulerAngles;
		Debug.LogError ("POS: "+PositionToInstantiate);
		Destroy (Char.gameObject);
		light.intensity=0.5f;

		// An index outside AllCharacters throws here, after the old model has already been queued
		// for destruction.
		SelectedCharacter = AllCharacters [TouchForCharacterSelectionScreen.instance.count];
		Char = Instantiate (SelectedCharacter, PositionToInstantiate,Quaternion.Euler(RotationToInstantiate))  as GameObject;
		Char.transform.localScale = Scale;
		Char.transform.parent = PlayerSphere.transform;	
		}
}
