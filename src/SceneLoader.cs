/*
 * Loading scene. It fades the screen in and, one second later, loads sceneToPreload in the
 * background with activation held back. Once progress passes 0.8, Update fades the screen to black
 * and the audio out over 1.5 s, then activates the scene 2.5 s later. The flag keeps that step to
 * a single run.
 */
using UnityEngine;
using System.Collections;

public class SceneLoader : MonoBehaviour
{
    /// <summary>
    /// Must be set before this scene loads; it is read one second after Start.
    /// </summary>
    public static string sceneToPreload = string.Empty;

    private AsyncOperation	_loader;
    private bool _screenFaderActive;

    void Start()
    {
        ApplicationManager.Instance.screenFader.FadeOut();


        StartCoroutine(_lateStart());
    }

    IEnumerator _lateStart()
    {
		yield return new WaitForSeconds(1);
        Debug.Log("PRELOAD SCENE : " + sceneToPreload);
        _loader = Application.LoadLevelAsync(sceneToPreload);
        _loader.allowSceneActivation = false;
    }

    void Update()
    {
        if (_loader == null)
            return;

        // With activation held back, async progress stops at 0.9, so the 0.8 threshold is one the
        // load can actually reach.
        if (_loader.progress > 0.8 && !_screenFaderActive)
        {
            _screenFaderActive = true;
            ApplicationManager.Instance.screenFader.FadeIn();

            iTween.ValueTo(gameObject, iTween.Hash(
                    "from", 1f,
                    "to", 0f,
                    "time", 1.5f,
                    "onupdate", "_UpdateSoundVolume"
                ));

            StartCoroutine(_lateLoadLevel());
        }
    }

    private void _UpdateSoundVolume(float __value)
    {
        GetComponent<AudioSource>().volume = __value;
    }

    IEnumerator _lateLoadLevel()
    {
        yield return new WaitForSeconds(2.5f);
        // Releasing activation after 2.5 s leaves time for the one-second fade to black to finish.
        _loader.allowSceneActivation = true;
    }
}
