/*
 * Singleton sound player. Most methods put one clip on the shared AudioSource and play it, so each
 * such call cuts off whichever of those clips was playing. Coin and missile sounds instead enable
 * another object's AudioSource for a fixed time: 1 s for coins, and 5 s after a 0.005 s delay for
 * missiles. Enabling a source plays it only if that source is set to play on awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioClip Coin;
    public AudioClip TouchSound;
    public AudioClip MissileSound;
    public AudioClip WaterLog;
    public AudioClip WaterSplash;
    public AudioClip TrainHorn;
    public AudioClip TrainRun;
    public AudioClip Squeeze;
    public AudioClip HighScore;
    public AudioSource audio;
    public AudioClip Flirt;

    public GameObject MissileSnd,CoinSnd;

    void Start()
    {
        instance = this;
        // Overwrites whatever source was assigned in the Inspector.
        audio = GetComponent<AudioSource>();
    }

    public void PlayCoinSound()
    {
        StartCoroutine(CoinSoundWait());
    }
    IEnumerator CoinSoundWait()
    {
               
                // A second call within 1 s is cut short when the first coroutine disables the
                // source.
                CoinSnd.GetComponent<AudioSource>().enabled = true;
                yield return new WaitForSeconds(1.0f);   
                CoinSnd.GetComponent<AudioSource>().enabled = false;
    }

    public void PlayTouchSound()
    {
        // Replacing the clip and calling Play restarts playback from the start.
        audio.clip = TouchSound;
        audio.Play();
    }
    
    public void PlayMissileSound()
    {
        StartCoroutine(wait());     
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.005f);
                MissileSnd.GetComponent<AudioSource>().enabled = true;
                // An overlapping call gets cut off in the same way when the earlier coroutine
                // ends.
                yield return new WaitForSeconds(5.0f);   
                MissileSnd.GetComponent<AudioSource>().enabled = false;
    }

    public void PlayWaterLogSound()
    {
        audio.clip = WaterLog;
        audio.Play();
    }

    public void PlayWaterSplashSound()
    {
        audio.clip = WaterSplash;
        audio.Play();
    }
    
    public void PlayTrainHornSound()
    {
        audio.clip = TrainHorn;
        audio.Play();
    }

    public void PlaySqueezeSound()
    {
        audio.clip = Squeeze;
        audio.Play();
    }

    public void PlayHighScoreSound()
    {
        audio.clip = HighScore;
        audio.Play();
    }

    public void PlayFlirtSound()
    {
        audio.clip = Flirt;
        audio.Play();
    }
}
