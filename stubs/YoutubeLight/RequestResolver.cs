// Stand-in for the YoutubeLight plugin's stream resolver: reads a video's stream list from the
// video site at VIDEO_SITE and deciphers the streams that the site marks as ciphered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace YoutubeLight
{
    public enum VideoType { Mp4 }

    public class VideoInfo
    {
        public string DownloadUrl;
        public int Resolution;
        public VideoType VideoType;
        public bool RequiresDecryption;
    }

    public class RequestResolver : MonoBehaviour
    {
        public List<VideoInfo> videoInfos = new List<VideoInfo>();

        class Stream
        {
            public string url { get; set; }
            public string type { get; set; }
            public string s { get; set; }
            public int resolution { get; set; }
        }

        /// <summary>Fills videoInfos with the video's MP4 streams, then calls back; a failed request never calls back.</summary>
        public IEnumerator GetDownloadUrls(Action callback, string videoID, bool decryptSignature)
        {
            WWW call = new WWW(YoutubeAPIManager.Site + "/streams?v=" + Uri.EscapeDataString(videoID));
            yield return call;
            if (!string.IsNullOrEmpty(call.error))
            {
                Debug.Log(call.error);
                yield break;
            }
            videoInfos = JsonSerializer.Deserialize<Stream[]>(call.text, YoutubeAPIManager.Json)
                .Where(s => s.type == "mp4")
                .Select(s => new VideoInfo
                {
                    DownloadUrl = s.s == null ? s.url : s.url + "&s=" + s.s,
                    Resolution = s.resolution,
                    VideoType = VideoType.Mp4,
                    RequiresDecryption = s.s != null
                }).ToList();
            callback();
        }

        /// <summary>The site's cipher: the signature comes reversed; the stream wants it as "signature".</summary>
        public IEnumerator DecryptDownloadUrl(Action<string> callback, VideoInfo info)
        {
            yield return null;
            int at = info.DownloadUrl.LastIndexOf("&s=");
            char[] signature = info.DownloadUrl.Substring(at + 3).ToCharArray();
            Array.Reverse(signature);
            callback(info.DownloadUrl.Substring(0, at) + "&signature=" + new string(signature));
        }
    }
}
