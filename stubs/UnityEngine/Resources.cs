// Stand-in for Unity's Resources, Sprite and SpriteRenderer. Sprites are the PNG files copied from
// src/Resources to the output folder, 100 pixels a unit; prefabs are the ones the host registered.
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Vector2 size;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public int sortingOrder;
        public string sortingLayerName;

        public Bounds bounds { get { return new Bounds(transform.position, sprite.size); } }
    }

    public static class Resources
    {
        static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            GameObject prefab;
            if (Engine.prefabs.TryGetValue(path, out prefab)) return prefab;
            string file = Path.Combine(folder, path + ".png");
            return File.Exists(file) ? sprite(file) : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string[] files = Directory.GetFiles(Path.Combine(folder, path), "*.png");
            Array.Sort(files, StringComparer.Ordinal);
            return Array.ConvertAll(files, f => (T)(Object)sprite(f));
        }

        // The width and height stand big-endian at bytes 16 and 20 of a PNG's header.
        static Sprite sprite(string file)
        {
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file)) stream.ReadExactly(header);
            Sprite s = new Sprite();
            s.name = Path.GetFileNameWithoutExtension(file);
            s.size = new Vector2(BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)) / 100f,
                BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20)) / 100f);
            return s;
        }
    }
}
