/*
 * Swaps this object's sprite and rescales it and a loading wheel when the screen turns between
 * portrait and landscape, once per change as tracked by the two flags in LateUpdate.
 */
using UnityEngine;

public class DeviceOrientForMainScreen : MonoBehaviour {

public GameObject LoadingWheel;

bool LandScapeFlag = true;

bool PortraitFlag = false;

bool ShouldOrient = true;

public Sprite LandScapeSprite;
public Sprite PortraitSprite;

void Start()
{

}

void LateUpdate()
{
	if(Screen.height > Screen.width && !PortraitFlag && ShouldOrient)
    {
    PortraitFlag = true;
    LandScapeFlag = false;
    Debug.Log("PortraitMode");
    PortraitOrient();
    }
    else if(Screen.width > Screen.height && !LandScapeFlag && ShouldOrient)
    {
    LandScapeFlag = true;
    PortraitFlag = false;
    LandScapeOrient();
    }
	
}

void PortraitOrient()
{
    GetComponent<SpriteRenderer>().sprite = PortraitSprite;
    transform.localScale *= 0.6f;
    LoadingWheel.transform.localScale *= 0.5f;
}

void LandScapeOrient()
{
    GetComponent<SpriteRenderer>().sprite = LandScapeSprite;
    // Reverses the portrait scaling: 0.6 times 1.66 is 0.996 and 0.5 times 2 is 1.
    transform.localScale *= 1.66f;
    LoadingWheel.transform.localScale *= 2.0f;
}

}
