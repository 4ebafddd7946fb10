using UnityEngine;
using UnityEngine.UI;

public class DebugView : MonoBehaviour
{
    public Text FpsLabel;

    public float updateInterval = 0.5F;

    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    /// <summary>
    /// Starts at 0, so the label is filled on the first frame.
    /// </summary>
    private float timeleft; // Left time for current interval

    // Use this for initialization
    void Start ()
    {
        // Hidden unless debug is set in ApplicationManager, so the counter only runs in debug.
        gameObject.SetActive(ApplicationManager.Instance.debug);
    }

    // Update is called once per frame
    void Update ()
    {
        timeleft -= Time.deltaTime;
        // Sums per-frame FPS scaled by timeScale, so a paused game reads 0; the label shows their
        // average.
        accum += Time.deltaTime > 0 ? Time.timeScale / Time.deltaTime : 0;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
            FpsLabel.text = "FPS - " + (accum / frames).ToString("f2") + "    -    DPI : " + Screen.dpi;
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
