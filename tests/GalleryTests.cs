/*
 * Drives the phone through the gallery. Two recordings are written to the data folder as MP3s. The
 * test then taps rows to play, switch and pause them, and deletes one of them after a confirmation
 * dialog.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GalleryTests
{
    /// <summary>
    /// Row(1) is the first row, as the checks on first and second show; a row that is not found
    /// gives null through the ?. operator.
    /// </summary>
    static TrackGallery Row(int n) => Phone.Find("TrackGallery(Clone)#" + n)?.GetComponent<TrackGallery>();

    [Fact]
    public void GalleryListsPlaysSwitchesPausesAndDeletesAfterAsking()
    {
        Phone.Start(prefs: new[] { "closeBtnMic=0" });
        // 44100 samples of a sine wave at amplitude 0.5, encoded at 128 into both files.
        float[] tone = Enumerable.Range(0, 44100).Select(i => (float)System.Math.Sin(i / 10.0) / 2).ToArray();
        Directory.CreateDirectory(Path.Combine(Phone.DataDir, "Files"));
        EncodeMP3.convert(tone, Path.Combine(Phone.DataDir, "Files", "first"), 128);
        EncodeMP3.convert(tone, Path.Combine(Phone.DataDir, "Files", "second"), 128);
        Phone.Do("tap BtnStart", "wait 2", "tap BtnGallery", "wait 2");
        Assert.Equal("first", Row(1).transform.Find("TrackName").GetComponent<Text>().text);
        Assert.Equal("second", Row(2).transform.Find("TrackName").GetComponent<Text>().text);
        Phone.Do("tap TrackGallery(Clone)#1", "wait 0.1");
        Assert.True(Row(1).isPlay);
        Assert.True(SoundBar.Instance.MyAudio.isPlaying);
        // The trash button of the playing row turns black, and it goes back to white once another
        // row plays.
        Assert.Equal(Color.black, Row(1).transform.Find("BtnTrash").GetComponent<Image>().color);
        Phone.Do("tap TrackGallery(Clone)#2", "wait 0.1");
        Assert.False(Row(1).isPlay);
        Assert.Equal(Color.white, Row(1).transform.Find("BtnTrash").GetComponent<Image>().color);
        Assert.True(Row(2).isPlay);
        Phone.Do("tap TrackGallery(Clone)#2");
        Assert.False(Row(2).isPlay);
        Assert.False(SoundBar.Instance.MyAudio.isPlaying);

        // BtnTrash#1 is the first row's trash button; answering No closes the dialog and keeps
        // both rows.
        Phone.Do("tap BtnTrash#1");
        Assert.Equal("Delete your track - first", Phone.Text("DialDelete/Text"));
        Phone.Do("tap BtnNo");
        Assert.Null(Phone.Find("DialDelete"));
        Assert.NotNull(Row(2));
        Phone.Do("tap BtnTrash#1", "tap BtnYes");
        Assert.False(File.Exists(Path.Combine(Phone.DataDir, "Files", "first.mp3")));
        Assert.Equal("second", Row(1).transform.Find("TrackName").GetComponent<Text>().text);
        Assert.Null(Row(2));
        Phone.Do("back", "wait 2");
        Assert.Equal("Menu", Host.sceneName);
    }
}
