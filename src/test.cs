/*
 * Receives messages from the Android side and turns them into shared fields that other objects
 * read: m holds the kind of request, i a case code and ia a variant index, often picked at random.
 * Each Getmessage handler stores the text, sets m and firstp, and starts a coroutine that sets i
 * and ia. The class also calls methods on the Android activity, saves a camera frame for face
 * detection, forwards weather words to the Main Camera and hides a downloaded picture after three
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Text.RegularExpressions;

/// <summary>
/// The values follow declaration order: None is 0, Idle 1, Run 2, Skill1 to Skill15 are 3 to 17,
/// and Weather is 18.
/// </summary>
public enum FSMStateType
{
    None, Idle, Run, Skill1,Skill2,Skill3,Skill4,Skill5,Skill6,Skill7,Skill8,Skill9,Skill10, Skill11, Skill12, Skill13, Skill14, Skill15, Weather
 }
/// <summary>
/// Start sets the three static references, so handlers that use them need Start to have run first,
/// and a second instance would overwrite them.
/// </summary>
public class test : MonoBehaviour
{

    /// <summary>
    /// Shows the text received by the Getmessage_Content calls. Start does not set this field.
    /// </summary>
    public UnityEngine.UI.InputField shurukuang;

    //可以刷脸打招呼情况
    [System.NonSerialized]
    public int i;
    //刷脸打招呼随机数取值
    [System.NonSerialized]
    public int ia;

    //该APP通过i和ia判断刷脸打招呼返回动画

    //可以被cs脚本刷脸的情况。没有人找到人，找的是快递员
    [System.NonSerialized]
    public int m;

    //循环
    int a;

    //是否有人，true为有人，false为没人
    [System.NonSerialized]
    public bool bl;
    //是否找到人，true为找到人，false为没找到人
    [System.NonSerialized]
    public bool bl1;
    //找人的人是否离开，true为离开，false为没离开
    [System.NonSerialized]
    public bool bl2;

    //安卓字符串回传
    [System.NonSerialized]
    public string content;
    /// <summary>
    /// Holds the last bool passed to Getmessageboolon.
    /// </summary>
    [System.NonSerialized]
    public bool content1;
    /// <summary>
    /// Holds the last bool passed to Getmessageboolaccept.
    /// </summary>
    [System.NonSerialized]
    public bool content2;
    /// <summary>
    /// Holds the last bool passed to Getmessageover.
    /// </summary>
    [System.NonSerialized]
    public bool content3;

    //刷脸结果回传
    [System.NonSerialized]
    public bool torf;

    /// <summary>
    /// Photo file name built from the current time without zero padding, so 14:05:09 ends in
    /// "-14-5-9.jpg".
    /// </summary>
    [System.NonSerialized]
    public string now;
    [System.NonSerialized]
    public System.DateTime now1;

    //刷脸返回文件
    public static GuiCameraController TexGuiGo;

    //天气API
    public static GameObject interface_weather;

    //百度语音合成接口
    [System.NonSerialized]
    public string k;

    /// <summary>
    /// Getmessage_Test sets this to true, and nothing here sets it back.
    /// </summary>
    [System.NonSerialized]
    public bool test_TimeM;

    //最开始时debug
    public bool firstp;

    //显示图片
    public static Picture interface_Picture;

    [System.NonSerialized]
    public string cccent;

    /// <summary>
    /// Seconds since the last GetMessage_ShowPic call. It grows only while mmkf is true.
    /// </summary>
    [System.NonSerialized]
    public float mmk;
    [System.NonSerialized]
    public bool mmkf;
    /// <summary>
    /// True while the two test texts are hidden. It starts false, so the first TestButton press
    /// hides them.
    /// </summary>
    public bool ta = false;

    /// <summary>
    /// Getmessage_Test's parameter has the same name and hides this field, so that method never
    /// writes to it.
    /// </summary>
    public string centent_test;

    public GameObject GOTB;

    public GameObject GOTB1;

    // Use this for initialization
    void Start()
    {
        // Weater_Prefab messages go to this object. SendMessage reports an error if none of its
        // components has that method.
        interface_weather = GameObject.Find("Main Camera");


        // If Find returns null, the GetComponent call throws, so the scene needs an object named
        // TextureGUI.
        TexGuiGo = GameObject.Find("TextureGUI").GetComponent<GuiCameraController>();

        interface_Picture = GameObject.Find("Main Camera").GetComponent<Picture>();

        GOTB = GameObject.Find("Text_testButoon");
        GOTB1 = GameObject.Find("Text_testButoon1");

        i = 0;
        a = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // mmk counts only while mmkf is set. Once mmk reaches 3, mmkf clears but mmk stays at 3 or
        // more, so r is zeroed every frame until GetMessage_ShowPic resets mmk.
        if (mmkf == true)
        {
            mmk += Time.deltaTime;
        }
        if (mmk >= 3)
        {
            // A width of zero draws the picture invisibly.
            interface_Picture.GetComponent<Picture>().r = 0;
            mmkf = false;
        }
    }

    public void kaishi()
    {
        // Asks the Android activity to run StartActivity1 with the argument 1.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("StartActivity1", 1);

    }

    //Android刷脸设置
    public void TimeM()
    {
        string uu = System.DateTime.Now.Year.ToString();
        string uh = System.DateTime.Now.Month.ToString();
        string urr = System.DateTime.Now.Day.ToString();
        string uhh = System.DateTime.Now.Hour.ToString();
        string ump = System.DateTime.Now.Minute.ToString();
        string us = System.DateTime.Now.Second.ToString();

        now1 = System.DateTime.Now;
        // Uses the same name pattern as PhotoMtoAndroid and also keeps the DateTime in now1.
        now = uu + "-" + uh + "-" + urr + "-" + uhh + "-" + ump + "-" + us + ".jpg";

    }

    public void PhotoMtoAndroid()
    {
        now = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + "-" + System.DateTime.Now.Hour.ToString() + "-" + System.DateTime.Now.Minute.ToString() + "-" + System.DateTime.Now.Second.ToString() + ".jpg";

        // The frame bytes are written before detectFace is called. Android receives only the file
        // name, without the persistentDataPath folder.
        File.WriteAllBytes(Application.persistentDataPath + "/" + now, GuiCameraController.byt);

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("detectFace", now);


    }

    /// <summary>
    /// Steps i through 1 to 17 and then back to 0. With a at 16, i becomes 17; the next press finds
    /// a at 17 and resets both. ia copies i only while stepping, so after a reset it stays at 17.
    /// </summary>
    public void textbutton()
    {
        m = 1;
        if (a <= 16)
        {
            i = a + 1;
            ia = i;
            a = i;
        }
        else
        {
            i = 0;
            a = 0;
        }
    }

    public void nullbutton()
    {
        m = 2;
        i = 0;
    }

    public void Baidu_speechsynthesis(string content)
    {
        k = content;
        // Only the exact strings "true" and "false" change state; both set m to 1 and i to
        // 1000000. Any other text is only stored in k.
        if (k == "true")
        {
            firstp = true;
            m = 1;
            i = 1000000;
        }
        if (k == "false")
        {
            firstp = false;
            m = 1;
            i = 1000000;
        }

    }

    public void Baidu_speechsynthesis_weather(string content)
    {
        // Regex.Match with these plain literals works as a substring test. The checks are
        // independent, so text naming several weathers sends one message per match, in the order
        // fine, rain, cloudy, snow, sleet. With no match, m and i stay unchanged.
        Match m_hinetest = Regex.Match(content, "晴");
        Match m_raintest = Regex.Match(content, "雨");
        Match m_cloudytest = Regex.Match(content, "阴");
        Match m_snowtest = Regex.Match(content, "雪");
        Match m_sleettest = Regex.Match(content, "冰雹");

        if (m_hinetest.Success == true)
        {
            m = 1;
            interface_weather.SendMessage("Weater_Prefab", "fine");
            i = 1000000;
        }
        if (m_raintest.Success == true)
        {
            m = 1;
            interface_weather.SendMessage("Weater_Prefab", "rain");
            i = 1000000;
        }
        if (m_cloudytest.Success == true)
        {
            m = 1;
            interface_weather.SendMessage("Weater_Prefab", "cloudy");
            i = 1000000;
        }
        if (m_snowtest.Success == true)
        {
            m = 1;
            interface_weather.SendMessage("Weater_Prefab", "snow");
            i = 1000000;
        }
        if (m_sleettest.Success == true)
        {
            m = 1;
            interface_weather.SendMessage("Weater_Prefab", "sleet");
            i = 1000000;
        }
    }
    public void Pe_Excent(string EX_content)
    {
        // float.Parse throws on text that is not a number, and it reads separators using the
        // current culture.
        TexGuiGo.SendtoTime = float.Parse(EX_content);
    }

    public void Getmessage_OnlyContent(string sendcontent)
    {
        m = 1;
        i = 0;
        content = sendcontent;

        shurukuang.text = content;
    }

    //识别结果回传
    public void Getmessage_Content(string sendcontent)
    {
        content = sendcontent;

        shurukuang.text = content;
    }

    public void Getmessage_Contentf(string sendcontent)
    {
        content = sendcontent;

        shurukuang.text = null;
    }


    public void Getmessage_Test(string centent_test)
    {
        test_TimeM = true;

        GOTB.GetComponent<Text>().text =centent_test;

    }

    //显示图片
    public void GetMessage_ShowPic(string content)
    {
        // Both branches replace the argument with Picture.url, so the passed text never chooses
        // the image. Only a null argument gets logged.
        if (content == null)
        {
            content = interface_Picture.url;
            Debug.Log("content:" + content);
        }
        else
        {
            content = interface_Picture.url;
        }
        // The download runs as a coroutine on this component, and the three-second timer starts
        // now, not when the image arrives.
        StartCoroutine(interface_Picture.DownLoadTexture(content));

        mmk = 0;
        mmkf = true;
        // 174 is the width used for display. Update sets it back to 0 after three seconds.
        interface_Picture.GetComponent<Picture>().r = 174;
    }

    public void Getmessage(string content)
    {
        this.content = content;

        // If anything in the try throws, the catch reports it through the activity's Log_Test
        // method instead of rethrowing.
        try
        {
            // Getmessage pairs m 1 with Processdata. Getmessage_s pairs m 2 with Processdata_j,
            // Getmessage_b m 3 with Processdata_b, and Getmessage_V m 4 with Processdata again.
            m = 1;

            firstp = true;
            StartCoroutine(Processdata(content));
        }
        catch
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("Log_Test", "Android调用GetMessage传入数据为空");
        }
    }

    public void Getmessage_s(string content)
    {
        this.content = content;
        try
        {
            m = 2;
            firstp = true;
            StartCoroutine(Processdata_j(content));
        }
        catch
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("Log_Test", "Android调用Getmessage_s传入数据为空");
        }
    }
    public void Getmessage_b(string content)
    {
        try
        {
            this.content = content;

            m = 3;
            firstp = true;
            StartCoroutine(Processdata_b(content));
        }
        catch
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("Log_Test", "Android调用Getmessage_b传入数据为空");
        }
    }
    public void Getmessage_V(string content)
    {
        try
        {
            this.content = content;
            m = 4;
            firstp = true;
            StartCoroutine(Processdata(content));
        }
        catch
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            currentActivity.Call("Log_Test", "Android调用Getmessage_V传入数据为空");
         }
    }

    /// <summary>
    /// The parameter m hides the field, so this.m is needed. The bool goes to content1 and, through
    /// the coroutine, to bl.
    /// </summary>
    public void Getmessageboolon(int m, bool content)
    {

        content1 = content;
        this.m = m;

        StartCoroutine(boolonProcessdata(content));
    }

    public void GetGetmessageaccept()
    {
    }

    public void Getmessageboolaccept(int m, bool content)
    {

        content2 = content;

        this.m = m;

        StartCoroutine(boolacceptProcessdata(content));
    }

    /// <summary>
    /// Stores the bool in content3. The coroutine can set bl2 to true but never back to false.
    /// </summary>
    public void Getmessageover(int m, bool content)
    {
        content3 = content;

        this.m = m;
        StartCoroutine(booloverProcessdata(content));
    }

    IEnumerator Processdata(string content)
    {
        // A null content skips every case and sets i to 0.
        if (content != null)
        {
            Debug.Log("Android 传过来的context：" + content);

            string str3 = "我找王总";

            // Duplicate names count separately, so num counts entries, not distinct names, that
            // occur in str3.
            string[] person = new string[7] { "王总", "刘总", "陈总", "张三", "李四", "王总", "王总" };

            Match find = Regex.Match(str3, @"找");
            Match appoint = Regex.Match(str3, @"约了");


            // str3 contains 找, so this block runs. 王总 occurs three times in person, so num reaches
            // 3 and the last log line is written.
            if (find.Success == true || appoint.Success == true)
            {
                // A counter of its own, so the loop leaves the code in i as it was.
                int index = 0;
                int num = 0;

                while (index < person.Length)
                {
                    Match my_people = Regex.Match(str3, @person[index]);

                    if (my_people.Success == true)
                    {
                        num++;
                    }
                    index++;
                }
                if (num == 0)
                {
                    Debug.Log("你找的人不是我们公司的，请重新确认");
                }
                else if (num == 1)
                {
                    Debug.Log("发送找到人的命令，让客人稍等，并通知被找的人" + ":" + person[index]);
                }
                else
                {
                    Debug.Log("你找的人我们公司有" + num + "个" + "，你找的是哪一个");
                }

            }

            // Each case compares the whole string, so at most one matches. Text that matches no
            // case leaves i and ia unchanged.
            if (content == "1")
            {
                // Random.Range with ints excludes the upper bound, so this gives 0 or 1. The later
                // ranges likewise give 3–4, 5–7, 8–9, 10–12, 13–14 and 13–15.
                int t1 = Random.Range(0, 2);
                ia = t1;
                i = 1;
                Debug.Log("ia=" + ia);

                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                currentActivity.Call("Log_Test","正在调用Getmessage,刷脸打招呼");

            }
            if (content == "2")
            {
                int t2 = Random.Range(3, 5);
                ia = t2;
                i = 2;
            }
            if (content == "3")
            {
                int t3 = Random.Range(5, 8);
                ia = t3;
                i = 3;
            }
            if (content == "4")
            {
                int t4 = Random.Range(8, 10);
                ia = t4;
                i = 4;
            }
            if (content == "你说什么")
            {
                ia = 4;
                i = 5;
            }
            if (content == "5")
            {
                int t5 = Random.Range(10, 13);
                ia = t5;
                i = 5;
            }
            if (content == "6")
            {
                int t6 = Random.Range(13, 15);
                ia = t6;
                i = 6;
            }
            if (content == "7")
            {
                int t7 = Random.Range(13, 16);
                ia = t7;
                i = 7;
            }

            if (content == "快递小哥1")
            {
                // The four month bands cover 1 to 12 and all set the same values, so this case
                // always ends with ia 17 and i 8.
                int date = System.DateTime.Now.Month;

                if (date > 2 && date <= 5)
                {
                    ia = 17;
                    i = 8;
                }

                if (date > 5 && date <= 8)
                {
                    ia =17;
                    i = 8;
                }

                if (date > 8 && date <= 11)
                {
                    ia =17;
                    i = 8;
                }

                if (date == 12 || (date >= 1 && date <= 2))
                {
                    ia = 17;
                    i=8;
                }


            }

            if (content == "快递小哥2")
            {
                int t9 = Random.Range(17, 18);
                ia = t9;
                i = 9;
            }

            // Each weather word sends its Weater_Prefab message and picks ia from a two-value
            // band: 17–18, 19–20, 21–22, 23–24 or 25–26. i runs from 100 to 104 in the same order.
            if (content == "晴天")
            {
                interface_weather.SendMessage("Weater_Prefab", "fine");
                int t10 = Random.Range(17, 19);
                ia = t10;
                i = 100;
            }
            if (content == "阴天")
            {
                interface_weather.SendMessage("Weater_Prefab", "cloudy");
                int t11 = Random.Range(19, 21);
                ia = t11;
                i = 101;
            }
            if (content == "下雨")
            {
                interface_weather.SendMessage("Weater_Prefab", "rain");
                int t12 = Random.Range(21, 23);
                ia = t12;
                i = 102;
            }
            if (content == "下雪")
            {
                interface_weather.SendMessage("Weater_Prefab", "snow");
                int t13 = Random.Range(23, 25);
                ia = t13;
                i = 103;
            }
            if (content == "下冰雹")
            {
                interface_weather.SendMessage("Weater_Prefab", "sleet");
                int t14 = Random.Range(25, 27);
                ia = t14;
                i = 104;
            }
            if(content == null)
            {
                i = 1000;
            }

        }
        else
        {
            i = 0;
        }
        // All assignments happen before this yield, so the state is already set when
        // StartCoroutine returns, and the coroutine ends one physics step later.
        yield return new WaitForFixedUpdate();

    }


    /// <summary>
    /// Codes for m 2: "1" and "2" both use ia 2, "3" picks 10 or 11, and "4" uses 15.
    /// </summary>
    IEnumerator Processdata_j(string content)
    {
        if (content == "1")
        {
            ia = 2;
            i = 1;
        }
        if (content == "2")
        {
            ia = 2;
            i = 2;
        }
        if (content == "3")
        {
            int t8 = Random.Range(10, 12);
            ia = t8;
            i = 3;
        }
        if (content == "4")
        {
            ia = 15;
            i = 4;
        }


        yield return new WaitForFixedUpdate();
    }

    /// <summary>
    /// Codes for m 3: "1" sets i to 1000 and leaves ia unchanged; "2" sets ia to 16 and i to 2000.
    /// </summary>
    IEnumerator Processdata_b(string content)
    {

        if (content == "1")
        {
            i = 1000;
        }
        if (content == "2")
        {
            ia = 16;
            i = 2000;
        }

        yield return new WaitForFixedUpdate();
    }

    IEnumerator boolonProcessdata(bool content)
    {
        if (content == true)
        {
            bl = true;
        }
        else
        {
            bl = false;
        }
        yield return new WaitForFixedUpdate();
    }

    IEnumerator boolacceptProcessdata(bool content)
    {
        if (content == true)
        {
            bl1 = true;
        }
        else
        {
            bl1 = false;
        }
        yield return new WaitForFixedUpdate();
    }


    IEnumerator booloverProcessdata(bool content)
    {
        if (content == true)
        {
            bl2 = true;
        }

        yield return new WaitForFixedUpdate();
    }

    public void Kdf_setmassage()
    {

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("Kdf_tFace");
    }
    public void TestButton()
    {
        if (ta == true)
        {

            GOTB.GetComponent<Text>().enabled = true;
            GOTB1.GetComponent<Text>().enabled = true;
            ta = false;
        }
        else
        {
            GOTB.GetComponent<Text>().enabled = false;
            GOTB1.GetComponent<Text>().enabled = false;
            ta = true;
        }

    }
}
