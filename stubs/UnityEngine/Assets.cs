// Stand-in for Unity's assets and Resources.Load: prefabs from Resources/<path>.json, text assets,
// and blank placeholders for sprites, textures and sounds, whose files are not in the project.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
        /// <summary>
        /// Fixed here; Unity gives the texture's real pixel size.
        /// </summary>
        public int width { get { return 100; } }
        public int height { get { return 100; } }
    }
    public class Texture2D : Texture { }

    public class Sprite : Object
    {
        [NonSerialized] Texture2D tex;
        public Texture2D texture { get { return tex ?? (tex = new Texture2D { name = name }); } }
        /// <summary>
        /// Fixed here; in Unity, the sprite's area within its texture.
        /// </summary>
        public Rect rect { get { return new Rect(0, 0, 100, 100); } }
    }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AssetBundle : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        internal static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out Object found) && found) return found;
            Object asset = null;
            // A non-empty path always gives a sprite, texture or clip here, where Unity gives null
            // for a missing asset.
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject))
            {
                string file = Path.Combine(Root, path + ".json");
                if (File.Exists(file)) asset = Prefab.Load(File.ReadAllText(file));
            }
            else if (type == typeof(TextAsset))
            {
                foreach (string ext in new[] { ".json", ".txt", "" })
                    if (File.Exists(Path.Combine(Root, path + ext)))
                    {
                        asset = new TextAsset { name = last, text = File.ReadAllText(Path.Combine(Root, path + ext)) };
                        break;
                    }
            }
            else if (last.Length > 0 && (type == typeof(Sprite) || type == typeof(Object)))
                asset = new Sprite { name = last };
            else if (last.Length > 0 && (type == typeof(Texture2D) || type == typeof(Texture)))
                asset = new Texture2D { name = last };
            else if (last.Length > 0 && type == typeof(AudioClip))
                asset = new AudioClip { name = last };
            if (asset != null) cache[key] = asset;
            return asset;
        }
    }
}
