// Stand-in for the Unity engine (not rebuilt): Resources (text files under <app>/Resources, live objects) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }

        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly string[] extensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };

        // The first text file Resources/<path>.<ext> under the application directory (names matched ignoring case).
        public static Object Load(string path)
        {
            // Loads only text files of these extensions, as a TextAsset read from disk, while
            // Unity also loads other built-in asset kinds such as prefabs and textures.
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1 && dir != null; i++)
                dir = Match(Directory.Exists(dir) ? Directory.GetDirectories(dir) : new string[0], parts[i]);
            if (dir == null || !Directory.Exists(dir))
                return null;
            string[] files = Directory.GetFiles(dir);
            foreach (var ext in extensions)
            {
                var file = Match(files, parts[parts.Length - 1] + ext);
                if (file != null)
                    return new TextAsset(File.ReadAllText(file)) { name = parts[parts.Length - 1] };
            }
            return null;
        }

        static string Match(string[] entries, string name)
        {
            string loose = null;
            foreach (var e in entries)
            {
                var n = Path.GetFileName(e);
                if (n == name)
                    return e;
                if (loose == null && string.Equals(n, name, StringComparison.OrdinalIgnoreCase))
                    loose = e;
            }
            return loose;
        }

        // Every live object of type T (components of type T, or the GameObjects), active or not.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var list = new List<T>();
            // Scene objects only, while Unity also returns loaded assets.
            foreach (var go in Engine.objects)
            {
                if (go is T g)
                    list.Add(g);
                foreach (var c in go.components)
                    if (c is T t && !c.destroyed)
                        list.Add(t);
            }
            return list.ToArray();
        }
    }
}
