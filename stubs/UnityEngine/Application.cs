// Stand-in for the Unity engine (not rebuilt): Application (scene loading, language, quit), Time and Screen.
namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName => Engine.SceneName(loadedLevel);
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool isQuitRequested { get; internal set; }

        // The load happens at the start of the next Engine.Frame().
        public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name), name);

        public static void LoadLevel(int index) => Engine.RequestLoad(index, index.ToString());

        public static void Quit() => isQuitRequested = true;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
