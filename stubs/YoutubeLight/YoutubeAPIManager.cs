// Stand-in for the YoutubeLight plugin's search client: asks the video site's search API at the
// address in VIDEO_SITE over HTTP and parses its JSON answer.
using System;
using System.Collections;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

public class YoutubeAPIManager : MonoBehaviour
{
    public enum YoutubeSearchOrderFilter { none }
    public enum YoutubeSafeSearchFilter { none }

    public static string Site => Environment.GetEnvironmentVariable("VIDEO_SITE") ?? "http://127.0.0.1:8765";

    internal static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

    class SearchAnswer { public YoutubeData[] items { get; set; } }

    /// <summary>One page of results for the keyword; the callback gets none when the request fails.</summary>
    public void Search(string keyword, int page, YoutubeSearchOrderFilter order, YoutubeSafeSearchFilter safeSearch, Action<YoutubeData[]> callback)
    {
        StartCoroutine(DoSearch(Site + "/search?part=snippet&type=video&q=" + Uri.EscapeDataString(keyword) + "&page=" + page, callback));
    }

    IEnumerator DoSearch(string url, Action<YoutubeData[]> callback)
    {
        WWW call = new WWW(url);
        yield return call;
        if (!string.IsNullOrEmpty(call.error))
        {
            Debug.Log(call.error);
            callback(new YoutubeData[0]);
        }
        else callback(JsonSerializer.Deserialize<SearchAnswer>(call.text, Json).items);
    }
}

public class YoutubeData
{
    public string id;
    public YoutubeSnippet snippet;
}

public class YoutubeSnippet
{
    public string title, channelTitle;
    public YoutubeThumbnails thumbnails;
}

public class YoutubeThumbnails
{
    [JsonPropertyName("default")] public YoutubeThumbnail defaultThumbnail;
}

public class YoutubeThumbnail
{
    public string url;
}
