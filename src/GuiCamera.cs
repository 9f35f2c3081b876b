using UnityEngine;
using UnityEngine.UI;

public class GuiCamera : MonoBehaviour
{
    public bool o;
    /// <summary>
    /// Only 0 is ever assigned here.
    /// </summary>
    public int i;//构建枚举 i=0后置  i=1前置
    public int l;
    public WebCamTexture a;

    public WebCamTexture webcamTexture;

    public MeshRenderer ma;

    public Text go;

    public Quaternion baseRotation; //基础的Quaternion
    public byte[] byt;
    public byte[] bt;


    void Start()
    {
        i = 0;
        l = 0;
        baseRotation = transform.rotation;

        webcamTexture = new WebCamTexture();
        // Field i is 0 from Start, so this selects devices[0] unless the loop finds a rear camera;
        // it needs at least one camera.
        webcamTexture.deviceName = WebCamTexture.devices[i].name;
        for (int i = 0; i < WebCamTexture.devices.Length; i++)
        {
            if (!WebCamTexture.devices[i].isFrontFacing)  //判定使用后置摄像机
            {
                webcamTexture.deviceName = WebCamTexture.devices[i].name;
                break;
            }
        }
        // Requires a GUITexture on this GameObject to show the feed.
        GUITexture r = GetComponent<GUITexture>();
        r.texture = webcamTexture;
        webcamTexture.Play();
    }


}
