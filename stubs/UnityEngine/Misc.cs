// Stand-in for the Unity engine (not rebuilt): Debug, attributes, enums, assets (Sprite, Font, AudioClip) and simple components.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static bool Quiet;

        public static void Log(object message) => Write("[Log] ", message);
        public static void LogWarning(object message) => Write("[Warning] ", message);
        public static void LogError(object message) => Write("[Error] ", message);

        static void Write(string prefix, object message)
        {
            string line = prefix + (message ?? "Null");
            // Quiet exists only in this stub: when set, the line is built but never written, a
            // switch Unity's Debug does not have.
            if (!Quiet)
                Console.Out.WriteLine(line);
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class UnityException : Exception
    {
        public UnityException()
        {
        }

        public UnityException(string message) : base(message)
        {
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public enum SystemLanguage
    {
        /// <summary>
        /// Only these eleven languages exist here, numbered from 0; Unity's enum has many more, so
        /// its integer values differ.
        /// </summary>
        English,
        French,
        German,
        Italian,
        Polish,
        Portuguese,
        Russian,
        SerboCroatian,
        Spanish,
        Turkish,
        Unknown
    }

    public class Sprite : Object
    {
        public Sprite(string name = "Sprite")
        {
            this.name = name;
        }
    }

    public class Font : Object
    {
        public Font(string name = "Font")
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name = "AudioClip")
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    // Play and Stop only set the flags the game and the host read.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public int playCount;

        public void Play()
        {
            isPlaying = true;
            playCount++;
        }

        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : UnityEngine.Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
    }
}
