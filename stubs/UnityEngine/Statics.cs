// Stand-in for the Unity engine's static services: Time, Input, AudioListener, Random, PlayerPrefs
// (kept in memory), RenderSettings, Debug, Application and SceneManager. Only what the game's
// scripts call; the scenes themselves come from the host through Engine.SetScenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
        R,
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(),
            up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // The load takes place at the end of the current frame.
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndexOf(name));
        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name => Engine.SceneName(buildIndex);
    }

    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.RequestLoad(index);
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.SceneIndex };
    }
}
