/*
 * Captures the screen, saves it as a timestamped PNG under persistentDataPath and shows it in
 * Photo. This runs each time the component is enabled and on each click, and ObjectsToDisable are
 * hidden for the captured frame and then restored. 1.2 s later the photo parent's Animator is
 * enabled and the component disables itself, so enabling it again takes a new capture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class Share : MonoBehaviour
{
    private bool isProcessing;
    public GameObject[] ObjectsToDisable;
    public GUITexture Photo;
    void OnEnable()
    {
        StartCoroutine(ShareScreenshot());
    }
    void OnMouseDown()
    {
        StartCoroutine(ShareScreenshot());
    }
    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;
        foreach (GameObject obj in ObjectsToDisable)
        {
            obj.SetActive(false);
        }
        // Waiting for the end of the frame lets ReadPixels see a fully rendered frame with the
        // hidden objects already gone.
        yield return new WaitForEndOfFrame();

        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
       // Reads from the bottom-left corner 80% of the screen height. For example, 1920 rows gives
       // the lowest 1536.
       screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height*0.8f), 0, 0);

        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        foreach (GameObject obj in ObjectsToDisable)
        {
            obj.SetActive(true);
        }
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);
        Photo.texture = screenTexture;
        Photo.transform.parent.gameObject.SetActive(true);
        isProcessing = false;
        
        StartCoroutine(wait());
    }
        IEnumerator wait()
    {
        yield return new WaitForSeconds(1.2f);
        Photo.transform.parent.gameObject.GetComponent<Animator>().enabled = true;
        this.enabled = false;
    }
}
