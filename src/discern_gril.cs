using UnityEngine;
using UnityEngine.UI;

public class discern_gril : MonoBehaviour
{
    public InputField shurukuang;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Works only in an Android player, where UnityPlayer.currentActivity exists.
    /// </summary>
    public void kaishi()
    {
        AndroidJavaClass unit1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject androidObj = unit1.GetStatic<AndroidJavaObject>("currentActivity");
        androidObj.Call("StartActivity1");
    }
    //获取字符串
    public void welvotec(string content)
    {
        // Replaces the field's text with content exactly as given.
        shurukuang.text = content;
    }

}
