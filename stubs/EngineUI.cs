// Stand-in for the game engine's UI, event system and texture types (UnityEngine.UI,
// UnityEngine.EventSystems, UnityEngine.Texture2D): only what the game's scripts call. Nothing is
// drawn; the host delivers the pointer events itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>Keeps its listeners and calls them in order.</summary>
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        [NonSerialized] ButtonClickedEvent clicked;

        public ButtonClickedEvent onClick { get { return clicked ?? (clicked = new ButtonClickedEvent()); } }
    }

    public class HorizontalLayoutGroup : Behaviour { }

    public class VerticalLayoutGroup : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine
{
    /// <summary>An RGBA texture, white when made; EncodeToPNG writes a real PNG file's bytes.</summary>
    public class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
            Array.Fill(pixels, (byte)255);
        }

        /// <summary>
        /// Encodes the pixels set in the constructor, which nothing in this class changes, so every
        /// PNG is plain white at the given size; the engine's EncodeToPNG encodes whatever the
        /// texture holds.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream rows = new MemoryStream();
            for (int y = 0; y < height; y++)
            {
                rows.WriteByte(0);
                rows.Write(pixels, y * width * 4, width * 4);
            }
            MemoryStream packed = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(packed, CompressionLevel.Optimal, true)) rows.WriteTo(zlib);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", BigEndian(width), BigEndian(height), new byte[] { 8, 6, 0, 0, 0 });
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND");
            return png.ToArray();
        }

        static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        static void Chunk(Stream png, string type, params byte[][] parts)
        {
            MemoryStream body = new MemoryStream();
            body.Write(Encoding.ASCII.GetBytes(type));
            foreach (byte[] part in parts) body.Write(part);
            byte[] data = body.ToArray();
            png.Write(BigEndian(data.Length - 4));
            png.Write(data);
            png.Write(BigEndian((int)Crc32(data)));
        }

        static uint Crc32(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }
    }
}
