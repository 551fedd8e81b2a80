/*
 * Holds the click and main AudioSources behind a static Instance set by the first Awake; later
 * copies leave Instance unchanged.
 */
using UnityEngine;
using System;

public class SoundBar : MonoBehaviour
{
    public static SoundBar Instance;
    public AudioSource Click;
    public AudioSource MyAudio;
    void Awake () {
        if (Instance != null)
        {
            return;
        }
        Instance = this;
    }
    public void PlayClick()
    {
        Click.Play();
    }
    public void CutAudioClip(int lastTime)
    {
        // lastTime is a sample count: 44100 makes a one-second mono clip at 44100 Hz built from
        // the start of the original.
        float[] clipSamples_original = new float[MyAudio.clip.samples];
        MyAudio.clip.GetData(clipSamples_original, 0);
        float[] clipSamples = new float[lastTime];
        Array.Copy(clipSamples_original, clipSamples, clipSamples.Length - 1);
        MyAudio.clip = AudioClip.Create("MyAudio", clipSamples.Length, 1, 44100, false);
        MyAudio.clip.SetData(clipSamples, 0);
        Array.Clear(clipSamples_original, 0, clipSamples_original.Length);
    }
}
