using UnityEngine;

/// <summary>
/// Spins zhuangshi_mofang 3 degrees about Y every frame, so the speed follows the frame rate.
/// </summary>
public class rotate_m : MonoBehaviour
{
    protected GameObject rcube;
    // Use this for initialization
    void Start()
    {
        rcube = GameObject.Find("zhuangshi_mofang");
    }

    // Update is called once per frame
    void Update()
    {
        rcube.transform.Rotate(0, 3, 0);
    }
}
