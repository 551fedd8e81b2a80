/*
 * End-to-end tests drive the phone from the menu through search, track choice and the game scene
 * against the local video site. They check the result rows, the chosen stream URL, playback
 * controls, recording points and saving, and the no-connection path.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Rows are named Track0, Track1 and so on, counted from zero.
    /// </summary>
    static Track Row(int i) => Phone.Find("Track" + i)?.GetComponent<Track>();

    [Fact]
    public void SearchFillsTheRowsAndANewQueryHidesTheRest()
    {
        Phone.Start();
        Phone.Do("tap BtnStart", "wait 2", "tap BtnGo", "wait 2", "wait 0.2");
        // Track0 to Track4 make five rows, the video site's page size.
        Assert.Equal("Moonlight Serenade karaoke", Row(0).videoName.text);
        Assert.Equal("Winter Song karaoke", Row(4).videoName.text);
        Assert.Equal("Karaoke Hits", Row(1).singerName.text);
        Assert.Equal(120, Row(0).videoThumb.sprite.texture.width);
        Phone.Do("type InputField rock", "tap BtnSearch", "wait 0.2");
        Assert.Equal("Rock Ballad karaoke", Row(1).videoName.text);
        Assert.Null(Row(2));
        Assert.Null(Phone.Find("Loading"));
        // An empty query leaves the last query, rock, in place instead of searching for nothing.
        Phone.Do("type InputField", "tap BtnSearch", "wait 0.2");
        Assert.Equal("rock", Var.lastQuery);
        Phone.Do("type InputField nothingsuch", "tap BtnSearch", "wait 0.2");
        Assert.Equal("No results found for your query, try another option", Phone.Text("TextInfo/Text"));
        Phone.Do("tap Track1", "wait 2");
        Assert.Equal("Game", Host.sceneName);
        Assert.Equal("Rock Ballad karaoke", Phone.Text("TrackName"));
    }

    [Fact]
    public void WithoutInternetTheSearchSaysSo()
    {
        Phone.Start(internet: "off");
        Phone.Do("tap BtnStart", "wait 2", "tap BtnGo", "wait 2");
        Assert.Equal("There is no internet connection. Restore the connection.", Phone.Text("TextInfo/Text"));
        Assert.Null(Row(0));
    }

    [Theory]
    [InlineData(0, "/720.mp4?v=kar001")]
    [InlineData(1, "/360.mp4?v=kar002")]
    [InlineData(2, "/720.mp4?v=kar003&signature=sigkar003ok")]
    public void TheStreamIs720ElseThe360DecipheredWhereMarked(int track, string url)
    {
        Phone.Start();
        Phone.Do("tap BtnStart", "wait 2", "tap BtnGo", "wait 2", "type InputField karaoke", "tap BtnSearch", "wait 0.2", "tap Track" + track, "wait 2");
        VideoPlayer video = Object.FindObjectOfType<VideoPlayer>();
        Assert.EndsWith(url, video.url);
        Assert.True(video.isPrepared);
        Assert.Null(Phone.Find("Loading"));
    }

    [Fact]
    public void GamePreparesPlaysPausesAndSeeks()
    {
        Phone.Start();
        Phone.ToGame(2);
        // The test video is six seconds long; the total shows 00:06 and the slider's maximum
        // follows it.
        Assert.Equal("00:06", Phone.Text("TimeTotal"));
        Assert.Equal(6, Phone.Find("Slider").GetComponent<Slider>().maxValue);
        Phone.Do("tap BtnPlay", "wait 2.1");
        Assert.Equal("00:02", Phone.Text("TimeCurrent"));
        Assert.Equal(2, Phone.Find("Slider").GetComponent<Slider>().value);
        // The second tap pauses, so another second of waiting leaves the clock at 00:02.
        Phone.Do("tap BtnPlay", "wait 1");
        Assert.Equal("00:02", Phone.Text("TimeCurrent"));
        Phone.Do("type Slider 4", "tap GameUI Seek", "wait 0.1");
        // After the seek, the video's time follows the slider to 4 seconds.
        Assert.Equal(4, Object.FindObjectOfType<VideoPlayer>().time);
        Assert.True(Phone.Find("BtnPlay").GetComponent<Button>().interactable);
        Phone.Do("back", "wait 2");
        Assert.Equal("Track", Host.sceneName);
    }

    [Fact]
    public void RecordingOnlyWhilePlayingPointsByBonusAndSaveGivesTheBand()
    {
        Phone.Start(prefs: new[] { "currentMic=4", "closeMic4=0" });
        Phone.ToGame();
        Phone.Do("tap BtnRec");
        Assert.Equal("First turn on track!", Phone.Snack());
        Assert.True(Phone.Find("BtnPlay").GetComponent<Animator>().enabled);
        Assert.Null(Phone.Find("Points"));
        Phone.Do("tap BtnPlay", "tap BtnRec", "wait 1.95", "tap BtnRec");
        Assert.Equal(2.5f, Var.userPoints);
        // Points are shown and saved as whole numbers: 2.5 shows as 2, and 3.75 adds 3 to
        // AllUserPoint.
        Assert.Equal("2", Phone.Text("TextPoints"));
        // The recording holds about two seconds of samples, between 1.9 and 2.1 times 44100.
        Assert.InRange(SoundBar.Instance.MyAudio.clip.samples, 44100 * 19 / 10, 44100 * 21 / 10);
        Assert.NotNull(Phone.Find("BtnSave"));
        Phone.Do("tap BtnRestart");
        Assert.Equal(0, Var.userPoints);
        Assert.Null(Phone.Find("Points"));
        Phone.Do("tap BtnPlay", "tap BtnRec", "wait 4");
        Assert.Null(Phone.Find("BtnRec"));
        Assert.Equal(3.75f, Var.userPoints);
        Phone.Do("tap BtnSave", "wait 2");
        Assert.Equal("Result", Host.sceneName);
        Assert.Equal(0.75f, Var.resultPercent);
        Assert.StartsWith("result3_", Var.userResult);
        Assert.Equal(3, PlayerPrefs.GetInt("AllUserPoint", 0));
    }

    [Fact]
    public void AVideoThatNeverPreparesShowsNoConnectionAndItsRestartLoadsGame()
    {
        Phone.Start();
        Phone.Do("tap BtnStart", "wait 2", "tap BtnGo", "wait 2");
        // Later video requests go to port 9 on the local host, so the video never prepares; the
        // search rows already came from the real site.
        System.Environment.SetEnvironmentVariable("VIDEO_SITE", "http://127.0.0.1:9");
        Phone.Do("tap Track0", "wait 1.6", "wait 10.3");
        // 1.6 + 10.3 = 11.9 seconds after the tap, Loading is still up and no panel shows yet; by
        // 12.2 seconds the no-connection panel is there.
        Assert.Null(Phone.Find("NotConnection"));
        Assert.NotNull(Phone.Find("Loading"));
        Phone.Do("wait 0.3");
        Assert.NotNull(Phone.Find("NotConnection"));
        Phone.Do("tap BtnReload", "wait 0.1");
        Assert.Equal("Game", Host.sceneName);
        Assert.Null(Phone.Find("NotConnection"));
    }
}
