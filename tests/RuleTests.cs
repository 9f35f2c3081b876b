/*
 * Checks the rules the jobs rest on: the i value and the inclusive ia range that each message code
 * sets, the textbutton counter wrap, forecast keyword matching, how long windows last, mode resets
 * and the handling of malformed input. Each test starts from a fresh scene through Scene.Play and
 * reads state from Scene.Dg and scene objects. Where output is checked after earlier steps, the
 * test either slices the cumulative log or relies on the text being absent from all of it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: codes, counters, windows, resets and bad input.</summary>
public class RuleTests
{
    /// <summary>
    /// Columns are the handler, the code sent, the expected i and the inclusive bounds for ia;
    /// equal bounds pin ia, as "你说什么" gives i 5 with ia exactly 4, and unmatched text leaves
    /// everything at 0.
    /// </summary>
    [Theory]
    [InlineData("Getmessage", "1", 1, 0, 1)]
    [InlineData("Getmessage", "2", 2, 3, 4)]
    [InlineData("Getmessage", "3", 3, 5, 7)]
    [InlineData("Getmessage", "4", 4, 8, 9)]
    [InlineData("Getmessage", "5", 5, 10, 12)]
    [InlineData("Getmessage", "你说什么", 5, 4, 4)]
    [InlineData("Getmessage", "6", 6, 13, 14)]
    [InlineData("Getmessage", "7", 7, 13, 15)]
    [InlineData("Getmessage", "快递小哥1", 8, 17, 17)]
    [InlineData("Getmessage", "快递小哥2", 9, 17, 17)]
    [InlineData("Getmessage", "晴天", 100, 17, 18)]
    [InlineData("Getmessage", "阴天", 101, 19, 20)]
    [InlineData("Getmessage", "下雨", 102, 21, 22)]
    [InlineData("Getmessage", "下雪", 103, 23, 24)]
    [InlineData("Getmessage", "下冰雹", 104, 25, 26)]
    [InlineData("Getmessage", "没有的话", 0, 0, 0)]
    [InlineData("Getmessage_s", "1", 1, 2, 2)]
    [InlineData("Getmessage_s", "2", 2, 2, 2)]
    [InlineData("Getmessage_s", "3", 3, 10, 11)]
    [InlineData("Getmessage_s", "4", 4, 15, 15)]
    [InlineData("Getmessage_b", "1", 1000, 0, 0)]
    [InlineData("Getmessage_b", "2", 2000, 16, 16)]
    public void CodesMapToIAndIa(string handler, string code, int i, int iaMin, int iaMax)
    {
        // No wait follows, so the values are those set as the message is handled.
        Scene.Play("send Main Camera|" + handler + "|" + code);
        Assert.Equal(i, Scene.Dg.i);
        Assert.InRange(Scene.Dg.ia, iaMin, iaMax);
    }

    [Fact]
    public void TextbuttonCountsBackToZeroOnTheEighteenthPress()
    {
        Scene.Play();
        // Presses 1 to 17 count i up one by one; the eighteenth wraps i to 0 with ia left at 17,
        // and the nineteenth starts again at 1.
        for (int press = 1; press <= 17; press++)
        {
            Scene.Run("send Main Camera|textbutton");
            Assert.Equal(press, Scene.Dg.i);
        }
        Scene.Run("send Main Camera|textbutton");
        Assert.Equal(0, Scene.Dg.i);
        Assert.Equal(17, Scene.Dg.ia);
        Scene.Run("send Main Camera|textbutton");
        Assert.Equal(1, Scene.Dg.i);
    }

    [Fact]
    public void ForecastSendsEveryKeywordItFinds()
    {
        Scene.Play("send Main Camera|Baidu_speechsynthesis_weather|晴阴雨雪冰雹");
        foreach (string weather in new[] { "fine", "rain", "cloudy", "snow", "sleet" })
            Assert.True(Scene.Icon(weather).enabled, weather);
        // With every keyword present, i ends at 1000000.
        Assert.Equal(1000000, Scene.Dg.i);
    }

    [Fact]
    public void WeatherCodes102To104UseThe101Window()
    {
        // 下雪 is code 103 but sets i to 101, and its window ends between 4.65 s and 4.95 s after
        // the message.
        Scene.Play("send Main Camera|Getmessage|下雪", "wait 0.05");
        Assert.Equal(101, Scene.Dg.i);
        Assert.True(Scene.Icon("snow").enabled);
        Assert.DoesNotContain("Kdt_tFace", Scene.Run("wait 4.6"));
        Assert.Contains("android: Kdt_tFace()", Scene.Run("wait 0.3"));
        Assert.Equal(0, Scene.Dg.m);
    }

    [Fact]
    public void ClockInSessionIsCappedAtTenSeconds()
    {
        Scene.Play("send Main Camera|Getmessage|7", "wait 11");
        Assert.Equal(1, Scene.Dg.m);
        // Run with no lines returns the log so far; its length marks where the output of the next
        // steps begins.
        int before = Scene.Run().Length;
        // Getmessage_s 1 arrives while m is still 1 after 11 s; it must reset m and i without
        // telling the activity.
        string output = Scene.Run("send Main Camera|Getmessage_s|1", "wait 0.02").Substring(before);
        Assert.Equal(0, Scene.Dg.m);
        Assert.Equal(0, Scene.Dg.i);
        Assert.DoesNotContain("Kdt_tFace", output);
    }

    [Fact]
    public void IntrusionModeIdlesOnOtherCodesAndResetsTheLampsAfterTenSeconds()
    {
        string output = Scene.Play("send Main Camera|Getmessage_b|1", "wait 9.9");
        Assert.DoesNotContain("clip16", output);
        Assert.Equal(3, Scene.Dg.m);
        // The lamps are set wrongly by hand so that the reset at ten seconds can be seen restoring
        // them.
        Scene.Get<MeshRenderer>("Circle683 r").enabled = false;
        Scene.Get<Light>("warning_light").enabled = true;

        Scene.Run("wait 0.2");
        Assert.Equal(0, Scene.Dg.m);
        Assert.True(Scene.Get<MeshRenderer>("Circle683 r").enabled);
        Assert.False(Scene.Get<Light>("warning_light").enabled);
    }

    [Fact]
    public void ClickButtonIsIgnoredWhileASkillPlays()
    {
        Scene.Play("send Main Camera|ClickButton|Skill1");
        string output = Scene.Run("send Main Camera|ClickButton|Skill3");
        Assert.DoesNotContain("Take 004", output);
        // Once the Skill1 clip has ended, 1.1 s later, the same click is accepted.
        Assert.Contains("Take 004", Scene.Run("wait 1.1", "send Main Camera|ClickButton|Skill3"));
    }

    [Fact]
    public void BadInputPrintsAnErrorAndChangesNothing()
    {
        Scene.Play("send Main Camera|Pe_Excent|2.5");
        GuiCameraController capture = Scene.Get<GuiCameraController>("TextureGUI");
        Assert.Equal(2.5f, capture.SendtoTime);
        // "abc" prints the exception name and leaves the earlier 2.5 s interval in place.
        Assert.Contains("error: FormatException", Scene.Run("send Main Camera|Pe_Excent|abc"));
        Assert.Equal(2.5f, capture.SendtoTime);
        // With a 2.5 s interval no capture is sent within 2.3 s, although the default interval
        // sends one within 1.1 s.
        Assert.DoesNotContain("detectFace", Scene.Run("wait 2.3"));

        // "UI" is not a known skill button, so the lookup fails and no attack starts.
        Assert.Contains("error: KeyNotFoundException", Scene.Run("send Main Camera|ClickButton|UI"));
        Assert.False(Scene.Get<PlayerController>("Main Camera").isAttack);
    }
}
