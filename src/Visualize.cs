using UnityEngine;

/// <summary>
/// Sound bars: while visualizing, each bar's height follows the playing clip's output data;
/// StopVisual lays them flat.
/// </summary>
public class Visualize : MonoBehaviour
{
    public AudioSource audio;
    public Transform[] bars;
    public float scale = 20;
    private bool isVisual;
    private float[] samples = new float[64];

    public void StartVisual()
    {
        isVisual = true;
    }
    public void StopVisual()
    {
        isVisual = false;
        foreach (Transform bar in bars) bar.localScale = new Vector3(1, 1, 1);
    }
    void Update()
    {
        if (!isVisual || audio == null) return;
        audio.GetOutputData(samples, 0);
        for (int i = 0; i < bars.Length; i++)
        {
            float level = Mathf.Abs(samples[i * samples.Length / bars.Length]);
            bars[i].localScale = new Vector3(1, 1 + level * scale, 1);
        }
    }
}
