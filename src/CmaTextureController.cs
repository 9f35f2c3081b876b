/*
 * Streams a device camera onto this object's renderer material, using the first camera that is not
 * front-facing and otherwise the default device; it shows the camera count in testText and quits
 * on Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class CmaTextureController : MonoBehaviour
{

    public Text testText;
    public GUITexture myGuiTexture;
    // Start is called before the first frame update
    void Start()
    {
        WebCamTexture webCamTexture = new WebCamTexture();
        for (int i = 0; i < WebCamTexture.devices.Length; i++)
        {
            if (!WebCamTexture.devices[i].isFrontFacing)  //判定使用后置摄像机
            {
                webCamTexture.deviceName = WebCamTexture.devices[i].name;
                break;
            }
        }
        // Displays the total number of cameras found, not which one was picked.
        testText.text = WebCamTexture.devices.Length.ToString();
        Renderer r = GetComponent<Renderer>();
        r.material.mainTexture = webCamTexture;
        webCamTexture.Play();//开始接受图像
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }


}
