// Stands in for Unity's runtime services: Time, Debug, Random, Input (keys the player holds),
// Screen (1080 x 1920), Application and Handheld.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / 60;
        public static float time => Engine.time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("log", message?.ToString());
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Input
    {
        /// <summary>The keys the player holds now, and those it held in the frame before.</summary>
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Application
    {
        internal static readonly HashSet<UserAuthorization> asked = new HashSet<UserAuthorization>();
        static string persistent = Path.Combine(AppContext.BaseDirectory, "persistentData");

        public static void Quit()
        {
            if (!Engine.quit)
                Engine.Print("quit", "the application quits");
            Engine.quit = true;
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>Made on first use; the player and tests may point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(persistent);
                return persistent;
            }
            set => persistent = value;
        }

        /// <summary>The stand-in user allows at once.</summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            asked.Add(mode);
            return new AsyncOperation();
        }

        public static bool HasUserAuthorization(UserAuthorization mode)
        {
            return asked.Contains(mode);
        }
    }

    public static class Handheld
    {
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Engine.Print("movie", path + " in StreamingAssets");
        }
    }
}
