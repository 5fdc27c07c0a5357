using UnityEngine;

public class GUITextReSizing : MonoBehaviour {

void Awake()
{
  int a = guiText.fontSize;
  // Scales against a 689-pixel-wide reference. At 1378 pixels wide, 20 becomes 40.
  guiText.fontSize=(int)(a* (Screen.width/689.0f)); 
}

public void Resize()
{
    // Each call multiplies the current size again.
    int a = guiText.fontSize;
    guiText.fontSize=(int)(a* (Screen.width/689.0f)); 
}

}
