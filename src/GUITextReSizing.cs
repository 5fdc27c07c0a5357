/*
 * Scales this object's GUIText font by screen width over 689, so 1378 pixels doubles it.
 */
using UnityEngine;

public class GUITextReSizing : MonoBehaviour {

void Awake()
{
  guiText.fontSize=(int)(guiText.fontSize* (Screen.width/689.0f)); 
}

public void Resize()
{
    guiText.fontSize=(int)(guiText.fontSize* (Screen.width/689.0f)); 
}

}
