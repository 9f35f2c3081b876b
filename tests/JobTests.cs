/*
 * Drives the player's scene one job at a time. Scene.Play builds a fresh scene, runs its first
 * frame and feeds the given input lines; Scene.Run then feeds more lines to the same scene. Lines
 * look like "send Main Camera|Getmessage|2", "wait 0.1" or "key W 1". Both calls return everything
 * printed since the build, so a count or a DoesNotContain also covers earlier output, which is why
 * some tests slice the string first. The checks read prefixed log lines such as "animation:",
 * "android:", "audio:" and "gui:", and fields of Scene.Dg and of other scene objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job, J1 to J24, through the player's scene and its input lines.</summary>
public class JobTests
{
    [Fact]
    public void J1_StartsWithoutErrorsAndIdlesOnTake001()
    {
        string output = Scene.Play("wait 2.1");
        Assert.DoesNotContain("error:", output);
        // The count runs over the whole log from the build on, so any play made in the first frame
        // counts toward the three.
        Assert.Equal(3, Scene.Count(output, "animation: FBX plays Take 001"));
    }

    [Fact]
    public void J2_CapturesTheCameraEverySecondAndOnTheButton()
    {
        string output = Scene.Play("wait 1.1");
        // The group captures the file name handed to detectFace: a four-digit year, then five
        // dash-separated fields of one or two digits, then ".jpg".
        Match sent = Regex.Match(output, @"android: detectFace\((\d{4}(-\d{1,2}){5}\.jpg)\)");
        Assert.True(sent.Success);
        byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, sent.Groups[1].Value));
        // Despite the .jpg name, the saved file must start with the PNG signature bytes 0x89 'P'
        // 'N' 'G'.
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, png.Take(4));

        output = Scene.Run("send TextureGUI|Button_m", "wait 0.05");
        // The log is cumulative, so the two matches are the capture from the first 1.1 s plus the
        // one made by the button.
        Assert.Equal(2, Scene.Count(output, "detectFace"));
    }

    [Fact]
    public void J3_AnswersAVisitorThenTellsTheActivityAndIdles()
    {
        string output = Scene.Play("send Main Camera|Getmessage|2", "wait 0.1");
        // Code 2 leaves ia at 3 or 4 (see RuleTests), and the expected phrase depends on which of
        // the two it got.
        string phrase = Scene.Dg.ia == 3 ? "好的，去请这边休息一下，他马上就来" : "好的，请这边稍等一下";
        Assert.Contains("animation: FBX plays Take 004", output);
        Assert.Contains("android: Audio_Play(" + phrase + ")", output);
        Assert.DoesNotContain("Kdt_tFace", output);

        output = Scene.Run("wait 4.4");
        // Substring throws when IndexOf gives -1, so this line also fails the test if Kdt_tFace
        // was never called; slicing keeps the idle clip from the first frame out of the next
        // check.
        string after = output.Substring(output.IndexOf("android: Kdt_tFace()"));
        Assert.Contains("animation: FBX plays Take 001", after);
        Assert.Equal(0, Scene.Dg.m);
    }

    [Fact]
    public void J4_WeatherReplyShowsItsIconForTheWindow()
    {
        string output = Scene.Play("send Main Camera|Getmessage|晴天", "wait 0.1");
        // "晴天" maps to i 100, which shows only the fine icon.
        Assert.True(Scene.Icon("fine").enabled);
        Assert.False(Scene.Icon("rain").enabled);
        Assert.Contains("animation: FBX plays Take 009", output);

        // By 5.5 s after the message, the weather window has closed: the icon is hidden again and
        // the activity is told.
        output = Scene.Run("wait 5.4");
        Assert.False(Scene.Icon("fine").enabled);
        Assert.Contains("android: Kdt_tFace()", output);
    }

    [Fact]
    public void J5_SpokenForecastShowsItsIconsUntilTheSessionEnds()
    {
        string output = Scene.Play("send Main Camera|Baidu_speechsynthesis|true", "wait 0.5",
            "send Main Camera|Baidu_speechsynthesis_weather|明天晴转雨", "wait 0.5");
        // "明天晴转雨" holds 晴 and 雨 but not 阴, so the fine and rain icons show while the cloudy one
        // stays hidden.
        Assert.True(Scene.Icon("fine").enabled && Scene.Icon("rain").enabled);
        Assert.False(Scene.Icon("cloudy").enabled);
        Assert.Contains("animation: FBX plays Take 009", output);
        Assert.Equal(1, Scene.Dg.m);

        // Ending the speech session hides the icons even though no window length has passed.
        output = Scene.Run("send Main Camera|Baidu_speechsynthesis|false", "wait 0.1");
        Assert.Equal(0, Scene.Dg.m);
        Assert.False(Scene.Icon("fine").enabled || Scene.Icon("rain").enabled);
        Assert.Contains("android: Kdt_tFace()", output);
    }

    [Theory]
    [InlineData("1", "早到", "Take 004", "一日之际在于晨")]
    [InlineData("2", "正常到", "Take 002", "一日之际在于晨")]
    [InlineData("3", "迟到", "Take 006", "迟到了")]
    [InlineData("4", "下班", "Take 005", "明天要继续努力")]
    public void J6_ClockInShowsItsTextClipAndPhrase(string code, string text, string clip, string phrase)
    {
        string output = Scene.Play("send Main Camera|Getmessage_s|" + code, "wait 0.5");
        Assert.Equal(text, Scene.Get<InputField>("InputField").text);
        Assert.Contains("animation: FBX plays " + clip, output);
        // The phrase may sit anywhere inside the Audio_Play parentheses, since [^)]* skips any
        // text before it.
        Assert.Matches(@"android: Audio_Play\([^)]*" + phrase, output);

        // After 4.5 s in all, the clock-in text is cleared back to null, not to an empty string.
        output = Scene.Run("wait 4");
        Assert.Contains("android: Kdt_tFace()", output);
        Assert.Equal(0, Scene.Dg.m);
        Assert.Null(Scene.Get<InputField>("InputField").text);
    }

    [Fact]
    public void J7_AlarmFlashesTheLightsAndResetsAfterTenSeconds()
    {
        string output = Scene.Play("send Main Camera|Getmessage_b|2", "wait 0.05");
        Assert.Contains("audio: Main Camera plays clip16", output);
        Light warning = Scene.Get<Light>("warning_light");
        MeshRenderer lamp = Scene.Get<MeshRenderer>("Circle683 j");
        bool on = false, off = false;
        // Sixty steps of 0.017 s cover about 1.02 s. Every step must find the light and the lamp
        // in the same state, and both on and off must occur at least once.
        for (int i = 0; i < 60; i++)
        {
            Scene.Run("wait 0.017");
            Assert.Equal(warning.enabled, lamp.enabled);
            on |= warning.enabled;
            off |= !warning.enabled;
        }
        Assert.True(on && off);

        // About 0.05 + 1.02 + 9.5 = 10.57 s have now passed since the alarm, so the ten-second
        // reset has run: light off, lamp back on, m at 0.
        Scene.Run("wait 9.5");
        Assert.False(warning.enabled);
        Assert.True(lamp.enabled);
        Assert.Equal(0, Scene.Dg.m);
    }

    [Fact]
    public void J8_VipPlaysTake007AndPhrase3()
    {
        string output = Scene.Play("send Main Camera|Getmessage_V|1", "wait 1");
        Assert.Contains("animation: FBX plays Take 007", output);
        Assert.Contains("android: Audio_Play(好的，去请这边休息一下，他马上就来)", output);
    }

    [Fact]
    public void J9_PresenceFlagsAndTheVisitorLeaving()
    {
        // Neither send is followed by a wait, so the flags are set as each message arrives.
        Scene.Play("send Main Camera|Getmessageboolon|1|true", "send Main Camera|Getmessageboolaccept|1|false");
        Assert.True(Scene.Dg.bl);
        Assert.False(Scene.Dg.bl1);
        Assert.Equal(1, Scene.Dg.m);

        string output = Scene.Run("send Main Camera|Getmessageover|1|true", "wait 0.1");
        Assert.True(Scene.Dg.bl2);
        Assert.Contains("animation: FBX plays Take 007", output);
        Assert.Contains("audio: Main Camera plays clip4", output);
    }

    [Fact]
    public void J10_RecognisedTextReachesTheInputFields()
    {
        Scene.Play("send Main Camera|Getmessage_OnlyContent|你好");
        InputField field = Scene.Get<InputField>("InputField");
        Assert.Equal("你好", field.text);
        Assert.Equal(1, Scene.Dg.m);

        Scene.Run("send Main Camera|Getmessage_Content|找人");
        Assert.Equal("找人", field.text);
        Scene.Run("send Main Camera|Getmessage_Contentf|快递");
        // Getmessage_Contentf clears the field but keeps the text in Dg.content.
        Assert.Null(field.text);
        Assert.Equal("快递", Scene.Dg.content);
        Scene.Run("send VoiceUI|welvotec|王总");
        Assert.Equal("王总", Scene.Get<InputField>("VoiceUI").text);
    }

    [Fact]
    public void J11_DebugPanel()
    {
        // The label still shows the message at 5.5 s and is cleared by 6.5 s.
        Scene.Play("send Main Camera|Getmessage_Test|测试", "wait 5.5");
        Text label = Scene.Get<Text>("Text_testButoon"), label1 = Scene.Get<Text>("Text_testButoon1");
        Assert.Equal("测试", label.text);
        Scene.Run("wait 1");
        Assert.Null(label.text);

        // TestButton toggles both labels: the first press hides them and the second shows them
        // again.
        Scene.Run("send Main Camera|TestButton");
        Assert.False(label.enabled || label1.enabled);
        Scene.Run("send Main Camera|TestButton");
        Assert.True(label.enabled && label1.enabled);

        string output = Scene.Run("send Main Camera|textbutton", "wait 0.1");
        Assert.Contains("animation: FBX plays Take 002", output);
        Assert.Contains("android: Audio_Play(您好，有什么可以帮助您的呢)", output);
        // A second press after the first reply has played gives i 2, in line with the press
        // counter in RuleTests.
        Scene.Run("wait 3.1", "send Main Camera|textbutton");
        Assert.Equal(2, Scene.Dg.i);
        Scene.Run("send Main Camera|nullbutton");
        Assert.Equal(2, Scene.Dg.m);
        Assert.Equal(0, Scene.Dg.i);
    }

    [Fact]
    public void J12_RequestsToTheActivity()
    {
        string output = Scene.Play("send Main Camera|kaishi", "send VoiceUI|kaishi", "send Main Camera|Kdf_setmassage", "send Main Camera|TimeM");
        Assert.Contains("android: StartActivity1(1)", output);
        Assert.Contains("android: StartActivity1()", output);
        Assert.Contains("android: Kdf_tFace()", output);
        Assert.Matches(@"^\d{4}(-\d{1,2}){5}\.jpg$", Scene.Dg.now);
        // Only the date part is compared, since the time moves on while the test runs.
        Assert.Equal(DateTime.Now.Date, Scene.Dg.now1.Date);
    }

    [Fact]
    public void J13_ShowsThePictureForThreeSeconds()
    {
        // A blank 4 x 2 PNG in a new temporary folder serves as the picture, handed over through
        // PICTURE_URL as a file: URI.
        string file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "picture.png");
        File.WriteAllBytes(file, new Texture2D(4, 2).EncodeToPNG());
        Environment.SetEnvironmentVariable("PICTURE_URL", new Uri(file).AbsoluteUri);
        try
        {
            string output = Scene.Play("send Main Camera|GetMessage_ShowPic|x", "wait 0.1");
            Assert.Contains("gui: draws picture.png at (516, 191, 174, 170)", output);
            // GUI.DrawTexture prints only when the line changes, and the log is cumulative, so the
            // zero-width rectangle must not appear anywhere up to 2.9 s.
            Assert.DoesNotContain("at (516, 191, 0, 170)", Scene.Run("wait 2.8"));
            // The zero width is drawn between 2.9 s and 3.1 s after the request.
            Assert.Contains("gui: draws picture.png at (516, 191, 0, 170)", Scene.Run("wait 0.2"));
        }
        finally
        {
            // Environment variables are process-wide, so the URL is removed even when an assertion
            // fails.
            Environment.SetEnvironmentVariable("PICTURE_URL", null);
        }
    }

    [Theory]
    [InlineData("Skill1", "Take 002")]
    [InlineData("Skill2", "Take 003")]
    [InlineData("Skill3", "Take 004")]
    public void J14_ButtonsPlayTheirClips(string button, string clip)
    {
        string output = Scene.Play("send Main Camera|ClickButton|" + button);
        Assert.Contains("animation: FBX plays " + clip, output);
    }

    [Fact]
    public void J15_MDestroyRemovesTheWeatherIcons()
    {
        Scene.Play("send Main Camera|MDestroy", "wait 0.05");
        // Transform enumerates its children, so an empty sequence means every child of Weather_pos
        // is gone.
        Assert.Empty(GameObject.Find("Weather_pos").transform.Cast<Transform>());
        Assert.Null(GameObject.Find("Weather_Logfine"));
    }

    [Fact]
    public void J16_LightFollowsTheTimeOfDay()
    {
        Scene.Play();
        LightByTime clock = Scene.Get<LightByTime>("LightByTime");
        Light light = Scene.Get<Light>("LightByTime");
        // Expected angle is 90 + (hour - 6) * 15 plus one step of 15/360, raised by 360 when under
        // 90; for example, hour 4 gives 60.04, so timem must be 420.04, and hour 10 gives 150.04.
        float start = 90 + (clock.timehour - 6) * 15 + 15f / 360;
        Assert.Equal(start < 90 ? start + 360 : start, clock.timem, 3);
        // The light is on only when timem lies strictly between 90 and 270.
        Assert.Equal(90 < clock.timem && clock.timem < 270, light.enabled);

        clock.timehour = 8;
        clock.timem = 100;
        light.color = Color.white;
        // With timem forced to 100 and a white light, red stays exactly 1 for 9.9 s.
        Scene.Run("wait 9.9");
        Assert.Equal(1f, light.color.r);
        Scene.Run("wait 0.2");
        Assert.True(light.enabled);
        // By 10.1 s one step has run: red rises by 1/(255 * 360), about 0.0000109, and the y angle
        // moves by 15/360 to about 100.042.
        Assert.Equal(1f + 1f / (255 * 360), light.color.r, 6);
        Assert.Equal(100 + 15f / 360, clock.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void J17_CameraPreviewsAndEscape()
    {
        string output = Scene.Play();
        Assert.IsType<WebCamTexture>(Scene.Get<MeshRenderer>("CmaTexture").material.mainTexture);
        Assert.IsType<WebCamTexture>(Scene.Get<GUITexture>("GuiCamera").texture);
        Assert.Equal("1", Scene.Get<Text>("CameraCount").text);
        // 640x480 is the WebCamTexture default when no WEBCAM_IMAGE picture is set.
        Assert.Contains("camera: Back Camera plays 640x480", output);

        Assert.Contains("quit:", Scene.Run("key Escape 0.1"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void J18_TakePhotoStartsItsCameraAndCapturesTheScreen()
    {
        string output = Scene.Play("wait 0.05");
        // The 300x300 camera starts once during the first 0.05 s.
        Assert.Equal(1, Scene.Count(output, "camera: Back Camera plays 300x300"));

        output = Scene.Run("send UI|getTexture", "wait 0.05");
        // Two in the cumulative log means getTexture started the camera once more.
        Assert.Equal(2, Scene.Count(output, "camera: Back Camera plays 300x300"));
        Assert.DoesNotContain("error:", output);
        // One capture every 0.3 s, with the frames going on between them.
        output = Scene.Run("send UI|SeriousPhotoes", "wait 0.7");
        // Captures at 0, 0.3 and 0.6 s give three log lines within 0.7 s; the pattern escapes the
        // parentheses and keeps the double space.
        Assert.Equal(3, Scene.Count(output, @"log:  \(Texture2D\)"));
    }

    [Fact]
    public void J19_MoviePlaysAtStartAndOnRequest()
    {
        string output = Scene.Play("send UI|playerma");
        // One play comes at start and one from playerma.
        Assert.Equal(2, Scene.Count(output, "movie: solbenia.mp4 in StreamingAssets"));
    }

    [Fact]
    public void J20_ButtonsLoadScenes()
    {
        string output = Scene.Play("send UI|button_m", "send UI|button_j");
        Assert.Contains("scene: Voice", output);
        Assert.Contains("scene: Sence3", output);
    }

    [Fact]
    public void J21_VideoAdPlaysOncePrepared()
    {
        Assert.Contains("video: Quad plays ad", Scene.Play());
    }

    [Fact]
    public void J22_KeysMoveTheCameraAndTheCubeSpins()
    {
        Scene.Play("key W 1", "key D 0.5");
        Vector3 position = GameObject.Find("Main Camera").transform.position;
        Assert.Equal(6f, position.z, 3);
        Assert.Equal(3f, position.x, 3);
        // 91 * 3 % 360 is 273, the expected y angle, compared to two decimal places.
        Assert.Equal((91 * 3) % 360, GameObject.Find("zhuangshi_mofang").transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void J23_PhraseFileIsReadIntoTxtreadAndPlayerController()
    {
        Scene.Play();
        Txtread phrases = Scene.Get<Txtread>("FBX");
        Assert.Equal(new[] { "你找谁", "你好", "hello" }, phrases.p);
        // pl is checked separately from the three phrases in p.
        Assert.Equal(5, phrases.pl);
        // Same, not Equal: the controller must hold the very array read by Txtread.
        Assert.Same(phrases.p, Scene.Get<PlayerController>("Main Camera").d);
    }

    [Fact]
    public void J24_SwitchaudioPlaysAndStopsAClip()
    {
        string output = Scene.Play("send Main Camera|Playaudiom|3", "send Main Camera|Stopaudiom|3");
        Assert.Contains("audio: Main Camera plays clip3", output);
        Assert.Contains("audio: Main Camera stops clip3", output);
    }
}
