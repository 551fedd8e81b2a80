// Stand-in for the Unity engine: textures, audio clips, the audio source, the microphone and WWW.
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        /// <summary>The screen is blank here: the pixels read are black.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>
        /// Does nothing here; Unity uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply() { }

        internal void Resize(int w, int h) { width = w; height = h; }

        /// <summary>A valid PNG of the texture's size, black RGB pixels.</summary>
        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8; header[9] = 2;
            Chunk(png, "IHDR", header);
            var pixels = new MemoryStream();
            using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
                z.Write(new byte[(width * 3 + 1) * height]);
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var buffer = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(buffer, data.Length);
            png.Write(buffer);
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(buffer, ~crc);
            png.Write(buffer);
        }
    }

    public class AudioClip : Object
    {
        internal float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => (float)samples / frequency;
        internal Microphone.Recording recording;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };

        public bool GetData(float[] target, int offsetSamples)
        {
            recording?.Fill();
            Array.Copy(data, offsetSamples * channels, target, 0, Math.Min(target.Length, data.Length - offsetSamples * channels));
            return true;
        }

        public bool SetData(float[] source, int offsetSamples)
        {
            Array.Copy(source, 0, data, offsetSamples * channels, Math.Min(source.Length, data.Length - offsetSamples * channels));
            return true;
        }

        /// <summary>Reads a 16-bit PCM WAV file.</summary>
        internal static AudioClip FromWav(byte[] wav, string name)
        {
            int channels = BinaryPrimitives.ReadInt16LittleEndian(wav.AsSpan(22));
            int rate = BinaryPrimitives.ReadInt32LittleEndian(wav.AsSpan(24));
            int pos = 12;
            while (System.Text.Encoding.ASCII.GetString(wav, pos, 4) != "data")
                pos += 8 + BinaryPrimitives.ReadInt32LittleEndian(wav.AsSpan(pos + 4));
            int count = Math.Min(BinaryPrimitives.ReadInt32LittleEndian(wav.AsSpan(pos + 4)), wav.Length - pos - 8) / 2;
            AudioClip clip = Create(name, count / channels, channels, rate, false);
            for (int i = 0; i < count; i++)
                clip.data[i] = BinaryPrimitives.ReadInt16LittleEndian(wav.AsSpan(pos + 8 + 2 * i)) / 32768f;
            return clip;
        }

        internal static AudioClip FromMp3(byte[] mp3, string name)
        {
            using var reader = new NLayer.MpegFile(new MemoryStream(mp3));
            var all = new System.Collections.Generic.List<float>();
            var buffer = new float[4096];
            int read;
            while ((read = reader.ReadSamples(buffer, 0, buffer.Length)) > 0) all.AddRange(buffer.Take(read));
            AudioClip clip = Create(name, all.Count / reader.Channels, reader.Channels, reader.SampleRate, false);
            all.CopyTo(clip.data);
            return clip;
        }
    }

    /// <summary>Plays its clip in game time.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        float startedAt, pausedAt = -1;
        bool playing;

        float position => pausedAt >= 0 ? pausedAt : Time.time - startedAt;

        public float time => position;

        public bool isPlaying => playing && pausedAt < 0 && clip != null && position < clip.length;

        public void Play()
        {
            startedAt = Time.time;
            pausedAt = -1;
            playing = true;
        }

        public void Pause() { if (isPlaying) pausedAt = position; }

        public void Stop() { playing = false; pausedAt = -1; }

        /// <summary>The samples of the clip at the play position, silence while it does not play.</summary>
        public void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples);
            if (!isPlaying) return;
            int at = (int)(position * clip.frequency);
            for (int i = 0; i < samples.Length && at + i < clip.samples; i++)
                samples[i] = clip.data[(at + i) * clip.channels + channel];
        }
    }

    /// <summary>One microphone; it hears the WAV file named by MIC_WAV, or silence without one.</summary>
    public static class Microphone
    {
        internal class Recording
        {
            internal AudioClip clip;
            internal float startedAt;
            internal AudioClip source;
            internal int filled;

            internal int Position => Math.Min(clip.samples, (int)((Time.time - startedAt) * clip.frequency));

            internal void Fill()
            {
                for (int to = Position; filled < to; filled++)
                {
                    int at = (int)((long)filled * (source?.frequency ?? 1) / clip.frequency);
                    clip.data[filled] = source != null && at < source.samples ? source.data[at * source.channels] : 0;
                }
            }
        }

        static Recording current;

        public static string[] devices => new[] { "Microphone" };

        /// <summary>
        /// The loop argument is ignored, so the position stops at the end of the clip, whereas
        /// Unity with loop set wraps around and keeps recording.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            string wav = Environment.GetEnvironmentVariable("MIC_WAV");
            current = new Recording
            {
                clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false),
                startedAt = Time.time,
                source = string.IsNullOrEmpty(wav) ? null : AudioClip.FromWav(File.ReadAllBytes(wav), wav)
            };
            current.clip.recording = current;
            return current.clip;
        }

        public static int GetPosition(string deviceName) => current?.Position ?? 0;

        public static void End(string deviceName)
        {
            if (current == null) return;
            current.Fill();
            current.clip.recording = null;
            current = null;
        }

        /// <summary>
        /// Always reports zero for both, which Unity reads as any frequency, instead of the
        /// device's actual range.
        /// </summary>
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = maxFreq = 0; }
    }

    /// <summary>Fetches http(s) and file URLs; http needs the internet to be reachable.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        readonly string url;
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public string text => bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes);

        /// <summary>
        /// The fetch is finished by Host.Step, which waits up to three seconds of real time per
        /// frame, so isDone usually turns true within one frame rather than over many as in Unity.
        /// </summary>
        public WWW(string url)
        {
            this.url = url;
            Host.Track(Fetch(url).ContinueWith(t =>
            {
                if (t.IsFaulted) error = t.Exception.InnerException.Message;
                else bytes = t.Result;
                isDone = true;
            }));
        }

        internal static Task<byte[]> Fetch(string url)
        {
            if (url.StartsWith("file:")) return Task.Run(() => File.ReadAllBytes(new Uri(url).LocalPath));
            if (Application.internetReachability == NetworkReachability.NotReachable)
                return Task.FromException<byte[]>(new HttpRequestException("Cannot resolve destination host"));
            return http.GetByteArrayAsync(url);
        }

        /// <summary>WAV or MP3, by the data's first bytes.</summary>
        public AudioClip GetAudioClip()
        {
            if (bytes == null || bytes.Length < 12) return null;
            return text.StartsWith("RIFF") ? AudioClip.FromWav(bytes, url) : AudioClip.FromMp3(bytes, url);
        }

        /// <summary>Takes the PNG's size from its header.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            // Only the size is taken, and only from the PNG layout; Unity also loads the pixels
            // and reads JPG as well.
            if (bytes == null || bytes.Length < 24) return;
            texture.Resize(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)));
            texture.name = url;
        }

        public void Dispose() { }
    }
}
