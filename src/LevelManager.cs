/*
 * Runs one level. Start registers the static instance, fades the black screen out, starts the
 * music and sets the player walking from StartPoint. LevelComplete and GameOver share the
 * _finished guard, so only the first of them records a score and loads the scoring scene three
 * seconds later. Pause freezes time and music, and UnPause ramps the time scale back up over 0.3
 * s.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {
    /// <summary>
    /// Set only in Start, so it is null until the level's Start runs; Hud checks for that.
    /// </summary>
    private static LevelManager _Instance;
    public static LevelManager Instance { get { return _Instance; } }


    public Transform        StartPoint;
    public Transform        EndPoint;
    public PlayerController Player;
    public GameObject       PauseScreen;

    private bool _paused;
    public bool Paused { get { return _paused; } }

    public float OneMetterDistance = 1f;

    public int NbMeters
    {
        // The player's x offset from StartPoint is scaled and floored, e.g. 12.7 units at scale 1
        // gives 12; left of the start it turns negative, e.g. -0.3 floors to -1.
        get { return (int)Mathf.Floor((Player.transform.position - StartPoint.position).x*OneMetterDistance); }
    }

    private int _nbMonstersKilled;
    public int NbMonstersKilled { get { return _nbMonstersKilled; } }

    public void AddOneMonsterKilled()
    {
        _nbMonstersKilled++;
    }

    private bool _started;
    public bool Started { get { return _started; } }


    private bool _finished;
    public bool Finished { get { return _finished; } }


    private AudioSource _music;

    // Use this for initialization
    void Start ()
    {
        _Instance = this;

        ApplicationManager.Instance.screenFader.FadeOut();

        PauseScreen.SetActive(false);

        _music = GetComponent<AudioSource>();
        _music.Play();

        Vector3 playerPos = Player.transform.position;
        playerPos.x = StartPoint.position.x;
        Player.transform.position = playerPos;
        Player.StartWalking();

        _started = true;
    }

    /// <summary>
    /// Losing focus pauses the level; regaining it does nothing, so the game stays paused until
    /// UnPause is called.
    /// </summary>
    void OnApplicationPause(bool __paused)
    {
        if (__paused)
        {
            Pause();
        }
        else
        {
        }
    }

    public void LoadHome()
    {
        // The time scale persists across scenes, so it is reset here in case the level was paused.
        Time.timeScale = 1;
        ApplicationManager.Instance.LoadHome();
    }

    public void LevelComplete()
    {
        if (_finished)
            return;

        _finished = true;
        Player.StopWalking();

        // The last argument marks a lost game; GameOver passes true.
        ApplicationManager.Instance.SetScore(NbMonstersKilled, NbMeters, false);
        StartCoroutine(_loadScoring());
    }
    public void GameOver()
    {
        if (_finished)
            return;

        _finished = true;
        Player.StopWalking();

        ApplicationManager.Instance.SetScore(NbMonstersKilled, NbMeters, true);
        StartCoroutine(_loadScoring());
    }
    IEnumerator _loadScoring()
    {
        // WaitForSeconds uses scaled time, so pausing during this delay postpones the scoring
        // scene.
        yield return new WaitForSeconds(3);
        ApplicationManager.Instance.LoadScoring();
    }

    public void Pause()
    {
        _paused = true;

        Player.StopWalking();

        _music.Pause();
        // A time scale of 0 halts scaled-time coroutines, such as the scoring delay, until it is
        // raised again.
        Time.timeScale = 0;
        PauseScreen.SetActive(true);
    }

    public void UnPause()
    {
        _paused = false;

        if (!_finished)
            Player.StartWalking();
        PauseScreen.SetActive(false);
        _music.UnPause();

        // The time scale is set back to 1 before the tween, which then drives it from 0 up to 1
        // over 0.3 s through _UpdateTimeScale.
        Time.timeScale = 1;
        iTween.ValueTo(gameObject, iTween.Hash(
                "from", 0.0f,
                "to", 1.0f,
                "time", 0.3f,
                "onupdate", "_UpdateTimeScale"
            ));
    }

    public void _UpdateTimeScale(float __value)
    {
        Time.timeScale = __value;
    }
}
