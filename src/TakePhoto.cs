/*
 * Opens the first camera once webcam permission is granted, and offers two coroutines that read a
 * screen rectangle into a PNG: getTexture does it once and SeriousPhotoes repeats it endlessly
 * every 0.3 seconds. Both read after WaitForEndOfFrame, when the frame's rendering is complete.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TakePhoto : MonoBehaviour
{
    string deviceName;
    WebCamTexture tex;
    public Texture2D _tex;

    public IEnumerator Start()
    {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            WebCamDevice[] devices = WebCamTexture.devices;
            deviceName = devices[0].name;
            tex = new WebCamTexture(deviceName, 300, 300, 12);//默认值应设置为300 300
            tex.Play();
        }
    }


    public IEnumerator getTexture()
    {
        yield return new WaitForEndOfFrame();

        Texture2D t = new Texture2D(400, 300);
        //设定这张图片的大小
        t.ReadPixels(new Rect(Screen.width / 2-200f, Screen.height / 2-50f, 360, 300), 0, 0, false);//截取屏幕画面中 某个矩形范围内的图像
        t.Apply();

        byte[] byt = t.EncodeToPNG();//根据t 制成一张图片 用byte记录
        Destroy(t);

        // Restarts the camera feed after the screen read; there is none without the permission.
        if (tex != null)
            tex.Play();//再次开启本机摄像头
    }
    public IEnumerator SeriousPhotoes()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();

            Texture2D t = new Texture2D(400, 300, TextureFormat.RGB24, true);
            //设定这张图片的大小
            t.ReadPixels(new Rect(Screen.width / 2-180, Screen.height / 2-50, 360, 300), 0, 0, false);//截取屏幕画面中 某个矩形范围内的图像
            t.Apply();
            print(t);
            byte[] byt = t.EncodeToPNG();//根据t 制成一张图片 用byte记录
            Destroy(t);
            yield return new WaitForSeconds(0.3f);
        }
    }
}
