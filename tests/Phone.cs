using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start does, on a fresh phone, and plays the player's actions.</summary>
static class Phone
{
    static int port;
    static StringWriter output;
    public static string DataDir;

    /// <summary>prefs: "key=value" pairs already saved on the phone, e.g. "ruleGame=-1".</summary>
    public static void Start(string language = "English", string internet = "on", bool fresh = true, params string[] prefs)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            VideoSite.Start(port);
        }
        if (fresh) DataDir = Path.Combine(Path.GetTempPath(), "karaoke-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("VIDEO_SITE", "http://127.0.0.1:" + port);
        Environment.SetEnvironmentVariable("DATA_DIR", DataDir);
        Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", language);
        Environment.SetEnvironmentVariable("INTERNET", internet);
        Environment.SetEnvironmentVariable("MIC_WAV", Voice());
        foreach (string[] pref in prefs.Select(p => p.Split('='))) PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
        output = new StringWriter();
        Console.SetOut(output);
        ADS.Instance = null;
        SoundBar.Instance = null;
        ADS.countADS = 0;
        Var.lastQuery = null;
        foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(IAP).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        foreach (string handler in new[] { "OnAdRewarded", "OnAdClosed" })
            typeof(RewardBasedVideoAd).GetField(handler, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RewardBasedVideoAd.Instance, null);
        Player.Begin();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Player.Do(line);
    }

    /// <summary>What the game said on the output since the start, then forgets it.</summary>
    public static string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }

    /// <summary>Lets game time pass until a background thread's work shows, for ten seconds of real time at most.</summary>
    public static void WaitUntil(Func<bool> done)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < 10) Host.Step();
        Assert.True(done());
    }

    public static GameObject Find(string name) => Player.Find(name);

    /// <summary>The text of an object, or of a path below one ("TextInfo/Text").</summary>
    public static string Text(string path)
    {
        string[] parts = path.Split('/', 2);
        Transform found = Find(parts[0]).transform;
        return (parts.Length > 1 ? found.Find(parts[1]) : found).GetComponent<Text>().text;
    }

    public static string Snack() => Text("Snackbox/Text");

    /// <summary>From the Start screen to the Game screen with the n-th "karaoke" track, its video prepared.</summary>
    public static void ToGame(int track = 0)
    {
        Do("tap BtnStart", "wait 2", "tap BtnGo", "wait 2", "wait 0.2", "tap Track" + track, "wait 2");
    }

    /// <summary>Sings the whole of a 4 s track with the first microphone and saves: 4 points.</summary>
    public static void ToResult()
    {
        ToGame();
        Do("tap BtnPlay", "tap BtnRec", "wait 4.1", "tap BtnSave", "wait 2");
    }

    /// <summary>Ten seconds of a 440 Hz tone, 16-bit mono WAV at 44100 Hz: what the microphone hears.</summary>
    static string Voice()
    {
        string path = Path.Combine(Path.GetTempPath(), "karaoke-tests", "voice.wav");
        if (File.Exists(path)) return path;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        int samples = 441000;
        using var wav = new BinaryWriter(File.Create(path));
        wav.Write("RIFF"u8); wav.Write(36 + samples * 2); wav.Write("WAVEfmt "u8);
        wav.Write(16); wav.Write((short)1); wav.Write((short)1); wav.Write(44100); wav.Write(88200); wav.Write((short)2); wav.Write((short)16);
        wav.Write("data"u8); wav.Write(samples * 2);
        for (int i = 0; i < samples; i++) wav.Write((short)(16000 * Math.Sin(2 * Math.PI * 440 * i / 44100)));
        return path;
    }
}
