// Stand-in for the video site's servers: a small HTTP server on 127.0.0.1 that searches a small
// catalogue by the query's words, serves each video's stream list, thumbnails (PNG) and videos
// (tiny MP4 files made once with ffmpeg). Port: the first argument, else VIDEO_SITE_PORT, else 8765.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;

public static class VideoSite
{
    const int PageSize = 5;
    static readonly string Folder = AppContext.BaseDirectory;

    public static void Main(string[] args)
    {
        int port = int.Parse(args.FirstOrDefault() ?? Environment.GetEnvironmentVariable("VIDEO_SITE_PORT") ?? "8765");
        Start(port);
        Console.WriteLine("Video site on http://127.0.0.1:" + port);
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }

    public static HttpListener Start(int port)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new System.Threading.Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (HttpListenerException) { return; }
                try { Answer(context, "http://127.0.0.1:" + port); }
                catch (Exception e) { Console.WriteLine(e); context.Response.StatusCode = 500; }
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    static string[][] Catalog() => File.ReadAllLines(Path.Combine(Folder, "catalog.txt")).Where(l => !l.StartsWith("#")).Select(l => l.Split('|')).ToArray();

    /// <summary>The signature that a ciphered stream wants; the stream list gives it reversed.</summary>
    static string Signature(string id) => "sig" + id + "ok";

    static void Answer(HttpListenerContext context, string site)
    {
        var request = context.Request;
        string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
        object json = null;
        byte[] file = null;
        switch (path[0])
        {
            case "search":
                string[] words = (request.QueryString["q"] ?? "").ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                int page = int.Parse(request.QueryString["page"] ?? "1");
                json = new
                {
                    items = Catalog().Where(t => words.All(w => (t[1] + " " + t[2]).ToLowerInvariant().Split(' ').Contains(w)))
                        .Skip((page - 1) * PageSize).Take(PageSize)
                        .Select(t => new { id = t[0], snippet = new { title = t[1], channelTitle = t[2], thumbnails = new Thumbnails { @default = new { url = site + "/thumb/" + t[0] + ".png" } } } })
                };
                break;
            case "streams":
                string[] track = Catalog().FirstOrDefault(t => t[0] == request.QueryString["v"]);
                if (track == null) break;
                json = track[3].Split(',').Select(s => new
                {
                    url = site + "/video/" + track[0] + "/" + s.TrimEnd('c') + ".mp4?v=" + track[0],
                    type = "mp4",
                    resolution = int.Parse(s.TrimEnd('c')),
                    s = s.EndsWith("c") ? new string(Signature(track[0]).Reverse().ToArray()) : null
                });
                break;
            case "thumb":
                file = Read(path[1]);
                break;
            case "video":
                bool ciphered = Catalog().Any(t => t[0] == path[1] && t[3].Split(',').Contains(path[2].Replace(".mp4", "c")));
                if (!ciphered || request.QueryString["signature"] == Signature(path[1])) file = Read(path[1] + ".mp4");
                else context.Response.StatusCode = 403;
                break;
        }
        if (json != null) file = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(json));
        if (file == null)
        {
            if (context.Response.StatusCode == 200) context.Response.StatusCode = 404;
            return;
        }
        context.Response.OutputStream.Write(file);
    }

    class Thumbnails { public object @default { get; set; } }

    static byte[] Read(string name)
    {
        string file = Path.Combine(Folder, "media", Path.GetFileName(name));
        return File.Exists(file) ? File.ReadAllBytes(file) : null;
    }
}
