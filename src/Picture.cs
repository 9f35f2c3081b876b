/*
 * Downloads an image in a coroutine and draws it from OnGUI once it arrives. A failed download
 * keeps whatever image was there before.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Picture : MonoBehaviour
{
    public int l = 516;
    public int r = 173;
    public int b = 170;
    public int t = 191;
    public string url = "http://pic19.nipic.com/20120221/4373853_095649693373_2.jpg";
    private Texture2D img;
    private Texture2D img2;
    private bool downloadOK;
    private void OnGUI()
    {
        if (img != null)
        {
            // Rect takes x, y, width, height, so l and t place the image and r and b size it. An r
            // of 0 hides it.
            GUI.DrawTexture(new Rect(l,t,r,b), img);
        }
    }


    public IEnumerator DownLoadTexture(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            img = www.texture;
            Texture2D tempImage = img;
        }

    }
}
