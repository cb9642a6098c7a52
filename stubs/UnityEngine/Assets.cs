// Stand-in for Unity's assets and Resources: files under the Resources folder beside the running
// assembly (.json as TextAsset, .png as Sprite, .wav as AudioClip; a missing file gives null) and
// prefabs, which the host registers as factories by path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture.name };
    }

    public class AudioClip : Object { }

    public enum TextureFormat { RGB24, RGBA32 }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        public int width { get; }
        public int height { get; }
    }

    /// <summary>There is no renderer: a shader property set on a material has nothing to draw.</summary>
    public class Material : Object
    {
        public void SetFloat(string property, float value) { }
    }

    public static class Resources
    {
        static readonly Dictionary<Type, string> extensions = new Dictionary<Type, string>
        {
            [typeof(TextAsset)] = ".json", [typeof(Sprite)] = ".png", [typeof(AudioClip)] = ".wav",
        };

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => (Object)Engine.LoadPrefab(path) ?? Load<TextAsset>(path);

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return (T)(Object)Engine.LoadPrefab(path);
            var file = Path.Combine(Root, path + extensions[typeof(T)]);
            return File.Exists(file) ? (T)FromFile(typeof(T), file) : null;
        }

        public static T[] LoadAll<T>(string folder) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
                return Engine.PrefabPaths.Where(p => p.StartsWith(folder + "/")).OrderBy(Path.GetFileName, StringComparer.Ordinal)
                    .Select(p => (T)(Object)Engine.LoadPrefab(p)).ToArray();
            var dir = Path.Combine(Root, folder);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir, "*" + extensions[typeof(T)], SearchOption.AllDirectories)
                .OrderBy(Path.GetFileName, StringComparer.Ordinal).Select(f => (T)FromFile(typeof(T), f)).ToArray();
        }

        static Object FromFile(Type type, string file)
        {
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileNameWithoutExtension(file);
            if (asset is TextAsset text) text.text = File.ReadAllText(file);
            return asset;
        }
    }
}
