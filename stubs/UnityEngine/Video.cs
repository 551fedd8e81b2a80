// Stand-in for the Unity engine: the video player, which fetches an MP4 and plays it in game time.
using System;
using System.Buffers.Binary;
using System.Threading.Tasks;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler prepareCompleted, loopPointReached, seekCompleted;
        public VideoSource source;
        public string url;
        /// <summary>
        /// A settable field that starts at 30 here; Unity's frameRate is read-only and comes from
        /// the video.
        /// </summary>
        public float frameRate = 30;
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Always true here; in Unity the answer depends on the source and platform.
        /// </summary>
        public bool canSetTime => true;
        public bool canStep => true;
        public double length { get; private set; }
        public ulong frameCount => (ulong)(length * frameRate);
        public long frame => (long)(position * frameRate);
        Task<byte[]> download;
        double position;
        bool seeking;

        public double time
        {
            get => position;
            set { position = Math.Min(value, length); seeking = true; }
        }

        public void Prepare()
        {
            isPrepared = false;
            download = WWW.Fetch(url);
            Host.Track(download);
        }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; position = 0; }

        void Update()
        {
            if (download != null && download.IsCompleted)
            {
                if (download.IsCompletedSuccessfully)
                {
                    length = MovieLength(download.Result);
                    isPrepared = true;
                    prepareCompleted?.Invoke(this);
                }
                else Debug.LogError("VideoPlayer cannot prepare " + url);
                download = null;
            }
            if (seeking)
            {
                seeking = false;
                seekCompleted?.Invoke(this);
            }
            if (isPlaying && isPrepared)
            {
                // Playback only advances a clock by game time; Unity decodes and renders frames.
                position += Time.deltaTime;
                if (position >= length)
                {
                    position = length;
                    isPlaying = false;
                    loopPointReached?.Invoke(this);
                }
            }
        }

        /// <summary>Seconds, from the movie header (moov/mvhd) of an MP4 file.</summary>
        static double MovieLength(byte[] mp4)
        {
            for (int i = 4; i + 24 < mp4.Length; i++)
                if (mp4[i] == 'm' && mp4[i + 1] == 'v' && mp4[i + 2] == 'h' && mp4[i + 3] == 'd')
                {
                    var box = mp4.AsSpan(i + 4);
                    if (box[0] == 1)
                        return (double)BinaryPrimitives.ReadUInt64BigEndian(box.Slice(24)) / BinaryPrimitives.ReadUInt32BigEndian(box.Slice(20));
                    return (double)BinaryPrimitives.ReadUInt32BigEndian(box.Slice(16)) / BinaryPrimitives.ReadUInt32BigEndian(box.Slice(12));
                }
            throw new FormatException("no movie header");
        }
    }
}
