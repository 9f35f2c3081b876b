using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

/// <summary>
/// Holds clips set in the inspector; nothing here plays them.
/// </summary>
public class vdeio : MonoBehaviour
{
    public VideoClip[] video;
    //视频列队
    // Use this for initialization


    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
       
    }

}
