// Stand-in for Unity's media and device classes: AudioClip (silent, keeps its samples), AudioSource,
// Microphone (records silence or a WAV the player is given), textures, sprites, renderers.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// PlayOneShot and PlayClipAtPoint do nothing in this stub, and isPlaying never counts them,
    /// unlike Unity, which plays the clip alongside the source's current sound.
    /// </summary>
    public class AudioClip : Object
    {
        float[] data = new float[0];
        public int samples, channels = 1, frequency = 44100;
        public float length { get { return frequency == 0 ? 0 : (float)samples / frequency; } }
        public static AudioClip Create(string name, int samples, int channels, int frequency, bool _3d, bool stream)
        {
            return new AudioClip { name = name, samples = samples, channels = channels, frequency = frequency, data = new float[samples * channels] };
        }
        public bool GetData(float[] buffer, int offset)
        {
            Array.Copy(data, offset, buffer, 0, Math.Min(buffer.Length, Math.Max(0, data.Length - offset)));
            return true;
        }
        public bool SetData(float[] buffer, int offset)
        {
            if (data.Length < offset + buffer.Length) Array.Resize(ref data, offset + buffer.Length);
            Array.Copy(buffer, 0, data, offset, buffer.Length);
            return true;
        }
        /// <summary>Reads a 16-bit PCM WAV file into a clip (the player's recording input).</summary>
        public static AudioClip FromWav(string name, byte[] wav)
        {
            int channels = BitConverter.ToInt16(wav, 22), rate = BitConverter.ToInt32(wav, 24);
            int pos = 12;
            while (pos + 8 <= wav.Length && !(wav[pos] == 'd' && wav[pos + 1] == 'a' && wav[pos + 2] == 't' && wav[pos + 3] == 'a'))
                pos += 8 + BitConverter.ToInt32(wav, pos + 4);
            int bytes = Math.Min(BitConverter.ToInt32(wav, pos + 4), wav.Length - pos - 8);
            float[] samples = new float[bytes / 2];
            for (int i = 0; i < samples.Length; i++) samples[i] = BitConverter.ToInt16(wav, pos + 8 + i * 2) / 32768f;
            AudioClip clip = Create(name, samples.Length / Math.Max(1, (int)channels), channels, rate, false, false);
            clip.SetData(samples, 0);
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time, volume = 1f;
        public bool loop, mute, playOnAwake;
        float startedAt = -1;
        public bool isPlaying
        {
            get { return clip != null && startedAt >= 0 && (loop || Time.time - startedAt < clip.length); }
        }
        public void Play() { if (clip != null) startedAt = Time.time; }
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { startedAt = -1; }
        public void Pause() { startedAt = -1; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 p) { }
    }

    /// <summary>A device stand-in: records silence, or the WAV file named by NextRecording.</summary>
    public static class Microphone
    {
        public static string NextRecording;
        static AudioClip recording;
        static float startedAt;
        public static AudioClip Start(string device, bool loop, int lengthSec, int frequency)
        {
            startedAt = Time.time;
            recording = NextRecording != null && File.Exists(NextRecording)
                ? AudioClip.FromWav("record", File.ReadAllBytes(NextRecording))
                : AudioClip.Create("record", lengthSec * frequency, 1, frequency, false, false);
            return recording;
        }
        public static bool IsRecording(string device) { return recording != null && Time.time - startedAt < recording.length; }
        public static void End(string device) { recording = null; }
    }

    public class Texture : Object
    {
        public int width, height;
    }
    public enum TextureFormat { RGB24, RGBA32, ARGB32 }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// <summary>
        /// ReadPixels copies nothing here, while Unity reads screen pixels into the texture.
        /// LoadImage returns true without reading the data or changing width and height, while
        /// Unity resizes the texture to the decoded image.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>A blank placeholder picture: a valid PNG header and the size, no real pixels.</summary>
        public byte[] EncodeToPNG()
        {
            byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 0, 0, 0, 0, 0 };
            BitConverter.GetBytes(width).CopyTo(png, 8);
            BitConverter.GetBytes(height).CopyTo(png, 12);
            return png;
        }
        public bool LoadImage(byte[] data) { return true; }
    }
    public class TextAsset : Object { public string text = ""; public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } } }
    public class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 2, 2);
        public Texture2D texture = new Texture2D(2, 2);
    }
    public class Material : Object { public Color color = Color.white; public Texture mainTexture; }
    public class Renderer : Component { public bool enabled = true; public Material material = new Material(); public int sortingOrder; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { public Vector3 size = new Vector3(100, 100, 0), center; }
    public class SphereCollider : Collider { public bool isTrigger; }
    public class Rigidbody : Component { public void AddForce(Vector3 force) { } }
    public class Collision { public GameObject gameObject; public Collider collider; }
    public class Collision2D { public GameObject gameObject; }
    /// <summary>
    /// WorldToScreenPoint returns its argument unchanged in this stub, unlike Unity, which projects
    /// the point through the camera. Rigidbody.AddForce above is likewise empty, where Unity
    /// applies the force in physics.
    /// </summary>
    public class Camera : Behaviour { public Vector3 WorldToScreenPoint(Vector3 p) { return p; } }
}
