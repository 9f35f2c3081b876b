// Stands in for Unity's UI, scene and video modules: UnityEngine.UI (Text, InputField, Image,
// RawImage), UnityEngine.SceneManagement.SceneManager (scenes are not written: the scene stays) and
// UnityEngine.Video (VideoClip, VideoPlayer).
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class InputField : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
    }

    public class RawImage : MonoBehaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Print("scene", sceneName);
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler prepareCompleted;
        public VideoClip clip;

        public void Prepare()
        {
            prepareCompleted?.Invoke(this);
        }

        public void Play()
        {
            Engine.Print("video", name + " plays " + clip.name);
        }
    }
}
