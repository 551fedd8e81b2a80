// Stand-in for the EncodeMP3 plugin: hands the samples on to LAME (Debian's libmp3lame0) and
// writes <path>.mp3, mono at 44100 Hz as SoundBar.CutAudioClip makes the clip.
using System;
using System.IO;
using System.Runtime.InteropServices;

public static class EncodeMP3
{
    const string Lame = "libmp3lame.so.0";
    [DllImport(Lame)] static extern IntPtr lame_init();
    [DllImport(Lame)] static extern int lame_set_in_samplerate(IntPtr gfp, int rate);
    [DllImport(Lame)] static extern int lame_set_num_channels(IntPtr gfp, int channels);
    [DllImport(Lame)] static extern int lame_set_mode(IntPtr gfp, int mode);
    [DllImport(Lame)] static extern int lame_set_brate(IntPtr gfp, int bitRate);
    [DllImport(Lame)] static extern int lame_init_params(IntPtr gfp);
    [DllImport(Lame)] static extern int lame_encode_buffer_ieee_float(IntPtr gfp, float[] left, float[] right, int samples, byte[] mp3, int size);
    [DllImport(Lame)] static extern int lame_encode_flush(IntPtr gfp, byte[] mp3, int size);
    [DllImport(Lame)] static extern int lame_close(IntPtr gfp);

    public static void convert(float[] samples, string path, int bitRate)
    {
        IntPtr lame = lame_init();
        lame_set_in_samplerate(lame, 44100);
        lame_set_num_channels(lame, 1);
        lame_set_mode(lame, 3);
        lame_set_brate(lame, bitRate);
        lame_init_params(lame);
        var mp3 = new byte[samples.Length * 5 / 4 + 7200];
        var tail = new byte[7200];
        int size = lame_encode_buffer_ieee_float(lame, samples, samples, samples.Length, mp3, mp3.Length);
        int tailSize = lame_encode_flush(lame, tail, tail.Length);
        lame_close(lame);
        using var file = File.Create(path + ".mp3");
        file.Write(mp3, 0, Math.Max(size, 0));
        file.Write(tail, 0, Math.Max(tailSize, 0));
    }
}
