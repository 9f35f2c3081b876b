using UnityEngine;
using UnityEngine.Video;

public class Video_ad : MonoBehaviour
{
    public GameObject py_ad;
    public VideoPlayer vPlayer;
    // Use this for initialization
    void Start()
    {
        py_ad = GameObject.Find("Quad");
        vPlayer.prepareCompleted += Prepared;
        vPlayer.Prepare();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fits VideoPlayer.EventHandler. The parameter hides the vPlayer field, so the player that
    /// raised the event is the one played.
    /// </summary>
    void Prepared(VideoPlayer vPlayer)
    {
        Debug.Log("End reached!");
        vPlayer.Play();
    }


}
