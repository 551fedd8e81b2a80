/*
 * Checks the Result scene after Phone.ToResult has sung a 4-second track and saved it: points,
 * replay with the visualizer, doubling, details behind a rewarded video, the shared screenshot,
 * MP3 export and the rating dialog. The results are read back from UI texts, Var fields,
 * PlayerPrefs, files under Phone.DataDir and Var.pathTrackGallery, and console output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ResultTests
{
    [Fact]
    public void ResultShowsPointsReplaysWithTheVisualizerAndDoublesOnce()
    {
        Phone.Start();
        Phone.ToResult();
        Assert.Equal("4", Phone.Text("TextPoints"));
        // TextResult shows the localized text for the key that Var.userResult holds.
        Assert.Equal(Localizator.GetTextValue(Var.userResult), Phone.Text("TextResult"));
        Assert.StartsWith("result3_", Var.userResult);
        Phone.Do("tap BtnPlay", "wait 0.5");
        Assert.True(SoundBar.Instance.MyAudio.isPlaying);
        // While the replay plays, at least one visualizer bar is scaled above 1, and stopping it
        // returns every bar to 1.
        Assert.Contains(Phone.Find("Visualize").transform.Cast<Transform>(), bar => bar.localScale.y > 1);
        Phone.Do("tap BtnPlay");
        Assert.False(SoundBar.Instance.MyAudio.isPlaying);
        Assert.All(Phone.Find("Visualize").transform.Cast<Transform>(), bar => Assert.Equal(1, bar.localScale.y));
        // X2 doubles 4 to 8, saves the new total, reports it and removes its own button, so a
        // result can be doubled only once.
        Phone.Do("tap BtnX2", "wait 0.1");
        Assert.Equal("8", Phone.Text("TextPoints"));
        Assert.Equal(8, PlayerPrefs.GetInt("AllUserPoint", 0));
        Assert.Contains("score 8 reported", Phone.Said());
        Assert.Null(Phone.Find("BtnX2"));
        Phone.Do("tap BtnRestart", "wait 2");
        Assert.Equal("Game", Host.sceneName);
        // A new recording brings BtnX2 back, so the once-only limit applies to each result.
        Phone.Do("tap BtnPlay", "tap BtnRec", "wait 0.5", "tap BtnRec", "tap BtnSave", "wait 2");
        Assert.NotNull(Phone.Find("BtnX2"));
        Phone.Do("tap BtnBack", "wait 2");
        Assert.Equal("Menu", Host.sceneName);
    }

    [Fact]
    public void DetailsOpenByVideoAndShowTheVoiceAnalysis()
    {
        Phone.Start();
        Phone.ToResult();
        Phone.Do("tap BtnDetail", "wait 2");
        Assert.Equal("Result", Host.sceneName);
        // The first BtnDetail tap plays a rewarded video and removes the lock. The second tap
        // opens Detail.
        Assert.Null(Phone.Find("Lock"));
        Phone.Do("tap BtnDetail", "wait 2");
        Assert.Equal("Detail", Host.sceneName);
        Assert.Equal("INTONATION", Phone.Text("Label0"));
        // Each value label is a voiceAnalisys entry followed by "%". For the test tone, every
        // entry lies between 20 and 100.
        Assert.Equal(Var.voiceAnalisys[4] + "%", Phone.Text("Value4"));
        Assert.InRange(Var.voiceAnalisys.Min(), 20, 100);
        Phone.Do("back", "wait 2");
        Assert.Equal("Result", Host.sceneName);
    }

    [Fact]
    public void ShareWritesTheScreenshotAndSaysTheShareSheet()
    {
        Phone.Start();
        Phone.ToResult();
        Phone.Do("tap BtnShare");
        byte[] png = File.ReadAllBytes(Path.Combine(Phone.DataDir, "result_point.png"));
        // The first four bytes must be the PNG signature.
        Assert.Equal("\x89PNG", new string(png.Take(4).Select(b => (char)b).ToArray()));
        // In the standard PNG layout, bytes 16 to 23 are the IHDR width and height, so this pins
        // the screenshot size.
        Assert.Equal(new byte[] { 0, 0, 4, 56, 0, 0, 2, 128 }, png.Skip(16).Take(8));
        Assert.Contains("Share sheet \"Tell your friends in - \": image/* file://" + Phone.DataDir + "/result_point.png \"My result", Phone.Said());
    }

    [Fact]
    public void SaveAsMp3IgnoresAnEmptyNameAndDecodesBackToTheRecording()
    {
        Phone.Start();
        Phone.ToResult();
        Phone.Do("tap BtnSave");
        Assert.Equal("Moonlight Serenade karaoke", Phone.Find("InputField").GetComponent<InputField>().text);
        // An empty name is ignored: the save dialog and its bg object stay open.
        Phone.Do("type InputField", "tap BtnOk");
        Assert.NotNull(Phone.Find("bg"));
        Phone.Do("type InputField my song", "tap BtnOk");
        Assert.True(Phone.Find("Message").GetComponent<Animator>().GetBool("show"));
        // The message is hidden only when background work finishes, so WaitUntil advances game
        // time for up to 10 s of real time.
        Phone.WaitUntil(() => !Phone.Find("Message").GetComponent<Animator>().GetBool("show"));
        var www = new WWW(new Uri(Path.Combine(Var.pathTrackGallery, "my song.mp3")).AbsoluteUri);
        // The WWW load needs a game step before the clip can be read.
        Phone.Do("wait 0.1");
        AudioClip clip = www.GetAudioClip();
        Assert.Equal(44100, clip.frequency);
        Assert.InRange(clip.length, 3.9, 4.1);
        float[] samples = new float[clip.samples];
        clip.GetData(samples, 0);
        // Counts rising zero crossings over samples 44100 to 88199, which is one second. The 440
        // Hz tone from Phone.Voice gives about 440, and 430 to 450 allows for MP3 coding.
        int crossings = Enumerable.Range(44100, 44100).Count(i => samples[i - 1] < 0 && samples[i] >= 0);
        Assert.InRange(crossings, 430, 450);
    }

    [Fact]
    public void RatingDialogComesAfterAGoodResultOnceTheResultTutorialIsDone()
    {
        // A saved ruleResult of -1 marks the result tutorial as finished, which is required before
        // the rating dialog can show.
        Phone.Start(prefs: new[] { "ruleResult=-1" });
        Phone.ToResult();
        // The dialog is still absent 2.4 s into the result and present by 2.6 s.
        Phone.Do("wait 2.4");
        Assert.Null(Phone.Find("DialRating(Clone)"));
        Phone.Do("wait 0.2");
        Assert.NotNull(Phone.Find("DialRating(Clone)"));
        Phone.Do("tap BtnRate");
        // Rating stores -1 in countRating, and after the next good result no dialog appears.
        Assert.Equal(-1, PlayerPrefs.GetInt("countRating", 0));
        Phone.Do("tap BtnRestart", "wait 2", "tap BtnPlay", "tap BtnRec", "wait 3", "tap BtnSave", "wait 5");
        Assert.Null(Phone.Find("DialRating(Clone)"));
    }
}
