// The start of the program, standing in for the Unity player and the Android activity: it builds the
// scene that the engine would load, runs the frames and reads the lines that the activity's
// UnitySendMessage and the UI's buttons would send.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Player
{
    public static void Main()
    {
        // UTF-8 both ways keeps text beyond ASCII intact in input lines and printed messages.
        Console.InputEncoding = Encoding.UTF8;
        Console.OutputEncoding = Encoding.UTF8;
        // One frame runs before input is read, so each component's Start and first Update come
        // before the first command.
        Build();
        Engine.Frame();
        string line;
        // Stops at end of input, on a line that is just quit, or once Application.Quit sets
        // Engine.quit; the flag is checked before each read.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    /// <summary>The scene, with what the inspector would hold.</summary>
    public static void Build()
    {
        // Values chained onto AddComponent stand for inspector fields; Start only runs in the
        // first Frame, so they must all be set before Build returns.
        GameObject mainCamera = new GameObject("Main Camera");
        GameObject fbx = new GameObject("FBX");
        GameObject inputField = new GameObject("InputField");

        mainCamera.AddComponent<Camera>();
        mainCamera.AddComponent<test>().shurukuang = inputField.AddComponent<InputField>();
        Picture picture = mainCamera.AddComponent<Picture>();
        // When PICTURE_URL is unset, the component keeps its default url.
        picture.url = Environment.GetEnvironmentVariable("PICTURE_URL") ?? picture.url;
        mainCamera.AddComponent<AudioSource>();
        mainCamera.AddComponent<switchaudio>().audios = Enumerable.Range(0, 18).Select(i => new AudioClip { name = "clip" + i }).ToArray();
        PlayerController controller = mainCamera.AddComponent<PlayerController>();
        mainCamera.AddComponent<Mobile>();

        controller.ani = fbx.AddComponent<Animation>();
        // Nine one-second clips, Take 001 to Take 009: at 60 frames a second, one set to
        // WrapMode.Once stops after about 60 frames and any other loops.
        for (int i = 1; i <= 9; i++)
            controller.ani.AddClip("Take 00" + i, 1);
        controller.con = fbx.AddComponent<CharacterController>();
        fbx.AddComponent<Txtread>();

        // Objects kept in no variable are reached only by name, through GameObject.Find or a send
        // line, so their names must stay exactly as written.
        new GameObject("TextureGUI").AddComponent<GuiCameraController>();
        GameObject guiCamera = new GameObject("GuiCamera");
        guiCamera.AddComponent<GUITexture>();
        guiCamera.AddComponent<GuiCamera>();
        GameObject cmaTexture = new GameObject("CmaTexture");
        cmaTexture.AddComponent<MeshRenderer>();
        cmaTexture.AddComponent<CmaTextureController>().testText = new GameObject("CameraCount").AddComponent<Text>();
        new GameObject("Text_testButoon").AddComponent<Text>();
        new GameObject("Text_testButoon1").AddComponent<Text>();

        Child(new GameObject("GO_PS"), "Particle System");
        Child(new GameObject("Dailog"), "Text").AddComponent<Text>();
        new GameObject("warning_light").AddComponent<Light>().enabled = false;
        foreach (string lamp in new[] { "Circle683 m", "Circle683 j", "Circle683 r" })
            new GameObject(lamp).AddComponent<MeshRenderer>();
        GameObject weather = new GameObject("Weather_pos");
        foreach (string icon in new[] { "fine", "rain", "cloudy", "snow", "sleet" })
            Child(weather, "Weather_Log" + icon).AddComponent<Image>().enabled = false;
        foreach (string skill in new[] { "Skill1", "Skill2", "Skill3" })
            new GameObject(skill);
        GameObject lightByTime = new GameObject("LightByTime");
        lightByTime.AddComponent<Light>();
        lightByTime.AddComponent<LightByTime>();

        GameObject quad = new GameObject("Quad");
        VideoPlayer video = quad.AddComponent<VideoPlayer>();
        video.clip = new VideoClip { name = "ad" };
        quad.AddComponent<Video_ad>().vPlayer = video;
        quad.AddComponent<vdeio>().video = new[] { video.clip };

        GameObject eye = new GameObject("polySurface1225");
        eye.AddComponent<SkinnedMeshRenderer>();
        eye.AddComponent<Shader_Eyemove>();
        new GameObject("zhuangshi_mofang").AddComponent<rotate_m>();
        GameObject voiceUI = new GameObject("VoiceUI");
        voiceUI.AddComponent<discern_gril>().shurukuang = voiceUI.AddComponent<InputField>();

        GameObject ui = new GameObject("UI");
        ui.AddComponent<SenceLond_m>();
        ui.AddComponent<Playad>();
        ui.AddComponent<TakePhoto>();
        ui.AddComponent<killCD>();
        ui.AddComponent<linghtjinggao>();
        ui.AddComponent<time_color>();
    }

    /// <summary>
    /// Setting transform.parent also lists the child under the parent, so Transform.Find reaches it
    /// and an inactive parent makes it inactive in hierarchy.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>One input line: send, wait, key or show.</summary>
    public static void Run(string line)
    {
        line = line.Trim();
        if (line == "" || line.StartsWith("#"))
            return;
        // Splits once, so for send A|B|x y the command is send and rest keeps x y with its space.
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "send":
                    Send(rest.Split('|'));
                    break;
                case "wait":
                    Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "key":
                    // key W 0.5 holds W for 30 frames; GetKeyDown sees it only in the first,
                    // because Input.before copies the held keys at the end of each frame.
                    string[] key = rest.Split(' ');
                    KeyCode code = Enum.Parse<KeyCode>(key[0]);
                    Input.held.Add(code);
                    Wait(float.Parse(key[1], CultureInfo.InvariantCulture));
                    Input.held.Remove(code);
                    break;
                case "show":
                    Show(rest);
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e)
        {
            // Any failure, such as a bad number, an unknown key or an exception from a called
            // method, prints one error line and the loop goes on.
            Engine.Error(e);
        }
    }

    static void Wait(float seconds)
    {
        // Rounded at 60 frames a second: 0.5 gives 30 frames, 0.01 gives 1, and zero or less gives
        // none; quitting stops it early.
        for (int i = 0; i < Math.Round(seconds * 60) && !Engine.quit; i++)
            Engine.Frame();
    }

    /// <summary>Calls the method on the object's component that has it, each argument converted to its parameter's type.</summary>
    static void Send(string[] parts)
    {
        // Find sees only active objects, so send can't reach an inactive one, though show can.
        GameObject target = GameObject.Find(parts[0]) ?? throw new ArgumentException("no object " + parts[0]);
        string[] args = parts.Skip(2).ToArray();
        // Components are tried in the order they were added, Transform first; only the first with
        // that method name and argument count is called.
        foreach (Component c in target.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(method => method.Name == parts[1] && method.GetParameters().Length == args.Length);
            if (m == null)
                continue;
            ParameterInfo[] parameters = m.GetParameters();
            // A GameObject parameter gets the active object of that name, or null; other types are
            // converted from the string, so 1.5 becomes a float, and a string that won't convert
            // throws.
            object[] values = args.Select((a, i) => parameters[i].ParameterType == typeof(GameObject)
                ? GameObject.Find(a)
                : Convert.ChangeType(a, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray();
            // Engine.Invoke starts an IEnumerator result as a coroutine and rethrows the method's
            // own exception, so the error line shows its real type.
            Engine.Invoke(c, m, values);
            return;
        }
        throw new ArgumentException("no method " + parts[1] + " with " + args.Length + " arguments on " + parts[0]);
    }

    /// <summary>The object, whether it is active, and each component's public fields and properties.</summary>
    static void Show(string name)
    {
        GameObject target = Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
        Engine.Print("show", name + (target.activeSelf ? ", active" : ", inactive"));
        foreach (Component c in target.GetComponents<Component>())
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
            var fields = c.GetType().GetFields(flags).Where(f => f.DeclaringType != typeof(Component))
                .Select(f => f.Name + "=" + Format(f.GetValue(c)));
            // Skips name and transform, declared on Object and Component, and indexers such as
            // Animation's, which GetValue can't read without an index.
            var properties = c.GetType().GetProperties(flags)
                .Where(p => p.DeclaringType != typeof(UnityEngine.Object) && p.DeclaringType != typeof(Component) && p.GetIndexParameters().Length == 0)
                .Select(p => p.Name + "=" + Format(p.GetValue(c)));
            Engine.Print("show", "  " + c.GetType().Name + ": " + string.Join(", ", fields.Concat(properties)));
        }
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null:
                return "null";
            case UnityEngine.Object o:
                // By name, or by type in parentheses when unnamed, so new Material() shows
                // (Material); referenced objects are never expanded into their fields.
                return o.name == "" ? "(" + o.GetType().Name + ")" : o.name;
            // Comes before IEnumerable, since a string is a sequence of chars and would otherwise
            // print as a list of letters.
            case string s:
                return s;
            // Each item goes through Format, so the switchaudio clips show as [clip0, clip1, ...].
            case IEnumerable list:
                return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
            case IFormattable f:
                return f.ToString(null, CultureInfo.InvariantCulture);
            default:
                return value.ToString();
        }
    }
}
