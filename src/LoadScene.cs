/*
 * Starts loading scene "1" asynchronously as soon as this object starts.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {

	void Start () {
				Application.LoadLevelAsync ("1");
	}
}
