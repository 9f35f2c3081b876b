/*
 * Captures rear-camera frames and hands them to the "Main Camera" object: getTexture copies the
 * latest frame into static texture t, PNG-encodes it into static byt, then sends the
 * PhotoMtoAndroid message. Update captures once per SendtoTime seconds while the test component
 * there has m == 0 and firstp false. While m != 0 and firstp is true, it shows a particle child
 * instead and calls the Android activity's Kdf_tFace each frame when that component's i is
 * nonzero. Button_m captures on demand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GuiCameraController : MonoBehaviour
{
    public float cemearTime;

    public bool o;
    public int i;//构建枚举 i=0后置  i=1前置
    public static int l;



    public WebCamTexture a;

    public WebCamTexture webcamTexture;

    public MeshRenderer ma;

    public Text go;

    public static test inteface;

    public static GameObject inteface1;

    public Quaternion baseRotation; //基础的Quaternion
    public static byte[] byt;
    public static byte[] bt;
    public static Texture2D t;
    public RawImage k;
    public float SendtoTime;

    public GameObject ParticleSystem;

    public GameObject gaps;

    public test dg;

    public bool firstp1;

    public GuiCameraController ob;
    void Start()
    {
        dg = GameObject.Find("Main Camera").GetComponent<test>();
        ParticleSystem = GameObject.Find("GO_PS");
        gaps = ParticleSystem.transform.Find("Particle System") .gameObject;
        gaps.SetActive(false);

        SendtoTime = 1f;



        inteface = GameObject.Find("Main Camera").GetComponent<test>();
        inteface1 = GameObject.Find("Main Camera");
        cemearTime = 0;
        i = 0;
        l = 0;
        baseRotation = transform.rotation;

        webcamTexture = new WebCamTexture();
        for (int i = 0; i < WebCamTexture.devices.Length; i++)
        {
            if (!WebCamTexture.devices[i].isFrontFacing)  //判定使用后置摄像机
            {
                webcamTexture.deviceName = WebCamTexture.devices[i].name;
                break;
            }
        }
        // Recreates the texture with the chosen device name; when no rear camera exists,
        // deviceName stays as the first texture left it.
        webcamTexture = new WebCamTexture(webcamTexture.deviceName);
        webcamTexture.Play();
        t = new Texture2D(webcamTexture.width, webcamTexture.height, TextureFormat.RGBA32, true);
        t.Apply();
    }
  public void  Button_m()
    {
        StartCoroutine(getTexture(webcamTexture));
    }
    public static IEnumerator getTexture(WebCamTexture a)
    {
        yield return new WaitForEndOfFrame();

        // t was sized in Start right after Play; if the camera's size differs now, t is resized
        // first, since SetPixels needs a pixel array matching the texture.
        if (t.width != a.width || t.height != a.height)
        {
            t.Resize(a.width, a.height);
        }
        t.SetPixels(a.GetPixels());
        byt = t.EncodeToPNG();//根据t 制成一张图片 用byte记录

        inteface1.SendMessage("PhotoMtoAndroid");
    }
    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        // The timer keeps running in every branch, so after time spent in the other modes the
        // first capture fires on the next frame: for example 5 s elapsed, 5 >= 1, capture, reset
        // to 0.
        cemearTime = cemearTime + Time.deltaTime;

        if (inteface.m == 0 && !inteface.firstp)
        {
            firstp1 = false;
            if (cemearTime >= SendtoTime)
            {
                StartCoroutine(getTexture(webcamTexture));
                cemearTime = 0;
            }
            gaps.SetActive(false);


        }else if (inteface.m != 0 &&inteface.firstp)
        {
            firstp1 = true;
            gaps.SetActive(true);
            if (dg.i != 0)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject unityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
                unityContext.Call("Kdf_tFace");
            }

        }
    }
}
