/*
 * Plays solbenia.mp4 full screen on a black background when the scene starts, and again each time
 * playerma is called. Any input cancels playback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Playad : MonoBehaviour
{

    public bool k;
    public float o;
    // Use this for initialization
    void Start()
    {
        k = true;
        o = 0;
        StartCoroutine(playad());
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void playerma()
    {
        StartCoroutine(playad());
    }

    //播放
    IEnumerator playad()
    {
        Handheld.PlayFullScreenMovie("solbenia.mp4", Color.black, UnityEngine.FullScreenMovieControlMode.CancelOnInput);
        yield return new WaitForFixedUpdate();
    }

}
