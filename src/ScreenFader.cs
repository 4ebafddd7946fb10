/*
 * Moves a full-screen black RawImage between clear and opaque with iTween, keeping its child
 * Canvas enabled only while it may be visible. FadeIn darkens the screen, and FadeOut clears it
 * and then disables the Canvas. Both fades report completion to ApplicationManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour
{
    public RawImage BlackScreen;
    public bool     BlackAtStart = true;
    float _FadeInDuration = 1.0f;
    float _FadeOutDuration = 1.0f;

    void Start()
    {
        float initAlpha = BlackAtStart ? 1 : 0;
        BlackScreen.color = new Color(0, 0, 0, initAlpha);
        // Starting clear disables the canvas, so the overlay is not drawn at all.
        GetComponentInChildren<Canvas>().enabled = BlackAtStart;
    }

    public void FadeIn()
    {
        // The canvas is enabled before the alpha rises, since a disabled canvas would show
        // nothing.
        GetComponentInChildren<Canvas>().enabled = true;
        iTween.ValueTo(gameObject, iTween.Hash(
                "from", 0,
                "to", 1,
                "time", _FadeInDuration,
                "onupdate", "_updateAlpha",
                "oncomplete", "_fadeInComplete"
            ));
    }

    public void FadeOut()
    {
        // Always starts from alpha 1, so calling it on a clear screen jumps to black first.
        iTween.ValueTo(gameObject, iTween.Hash(
                "from", 1,
                "to", 0,
                "time", _FadeOutDuration,
                "onupdate", "_updateAlpha",
                "oncomplete", "_fadeOutComplete"
            ));
    }

    void _updateAlpha(float __value)
    {
        BlackScreen.color = new Color(0, 0, 0, __value);
    }

    void _fadeInComplete()
    {
        ApplicationManager.Instance.ScreenFaderFadeInComplete();
    }

    void _fadeOutComplete()
    {
        GetComponentInChildren<Canvas>().enabled = false;
        ApplicationManager.Instance.ScreenFaderFadeOutComplete();
    }
}
