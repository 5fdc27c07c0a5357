/*
 * Rearranges a scene's GUI textures, marked objects and cameras when the screen switches between
 * portrait and landscape. LateUpdate compares screen height and width each frame and calls
 * PortraitOrient or LandScapeOrient once per change, with the two flags recording which layout is
 * applied. Start handles a portrait launch and also enlarges GUIText fonts then. The scene is
 * taken to start laid out for landscape.
 */
using UnityEngine;

public class DeviceOrient : MonoBehaviour {

public GameObject[] AllGuiTextures;

public GameObject[] ResizableObject;

public GameObject[] AllSprites;

public Camera[] Cameras;

public GUIText[] AllGuiTexts;

public GameObject CharacterScreen;

/// <summary>
/// Starts true, so a landscape screen needs no change on the first frame.
/// </summary>
bool LandScapeFlag = true;

bool PortraitFlag = false;

bool ShouldOrient = true;

public GameObject[] ObjToFixZ;

public GameObject FreeCoin;

void Start()
{
	if(Screen.height > Screen.width  && !PortraitFlag && ShouldOrient)
    {
    foreach(GUIText GT in AllGuiTexts)
    {
    if(GT)
    {
    // Done only on a portrait launch, for example size 20 becomes 50.
    GT.fontSize = (int ) (GT.fontSize * 2.5f);
    }
    }
     PortraitFlag = true;
    LandScapeFlag = false;
    Debug.Log("PortraitMode");
    PortraitOrient();
    }

}

void OnApplicationPause()
{
ShouldOrient = true;
}

void OnApplicationFocus()
{
ShouldOrient = true;
}

void LateUpdate()
{
	// A square screen matches neither branch and leaves the layout as it is.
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
    foreach(GameObject G in AllGuiTextures)
    {
    if(G)
    {
    // Undone by LandScapeOrient: 1.25 times 0.8 and 0.6 times 1.66666 each give about 1.
    G.transform.localScale = new Vector3(G.transform.localScale.x * 1.25f , G.transform.localScale.y * 0.6f , G.transform.localScale.z);
    }
    
    }
    
    foreach(GameObject G in ObjToFixZ)
    {
    G.transform.Translate(new Vector3(0 , 0.02f , 0));
    }
    
    foreach(GUIText GUI in AllGuiTexts)
    {
    
    }
    
    foreach(Camera C in Cameras)
    {
    if(C)
    {
    C.fieldOfView = 25.5f;
    }
    }
    
    
     // CharacterScreen must be assigned; the main camera's x moves only while it is inactive.
     if(!CharacterScreen.activeSelf)
     {
    Camera.main.transform.localPosition = new Vector3(208.9f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
     }
    
    
}

void LandScapeOrient()
{
    foreach(GameObject G in AllGuiTextures)
    {
    if(G)
    {
    G.transform.localScale = new Vector3(G.transform.localScale.x * 0.8f , G.transform.localScale.y * 1.66666f , G.transform.localScale.z);
    }
   
    
    }
    
        foreach(GameObject G in ObjToFixZ)
    {
    G.transform.Translate(new Vector3(0 , -0.02f , 0));
    }

    foreach(Camera C in Cameras)
    {
    if(C)
    {
    C.fieldOfView = 15.5f;
    }
    }
    
    
      if(!CharacterScreen.activeSelf)
     {
    
    Camera.main.transform.localPosition = new Vector3(214.6f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
     }
    
}


}
