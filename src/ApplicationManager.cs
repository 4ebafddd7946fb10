/*
 * Keeps a single scene manager that routes every scene change through a screen fade: each Load
 * method records a target scene name and starts the fader's fade-in, then
 * ScreenFaderFadeInComplete loads that name. Level and intro loads pass through the "Loading"
 * scene, handing the real target over in SceneLoader.sceneToPreload. It also holds the last run's
 * score and quits on Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class ApplicationManager : MonoBehaviour
{

	/*** SINGLETON ***/
	static private ApplicationManager _Instance;
	static public ApplicationManager Instance { get { return _Instance; } }

	public bool debug;

	private string _levelToLoad;
	/// <summary>
	/// Looks up the tagged object on every access, so it uses the fader of whichever scene is
	/// currently loaded.
	/// </summary>
	private ScreenFader _screenFader { get { return GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<ScreenFader>(); } }
	public ScreenFader screenFader { get { return _screenFader; }  }
	public BackgroundSoundPlayer backgroundSoundPlayer { get { return GameObject.FindGameObjectWithTag("BackGroundSoundPlayer").GetComponent<BackgroundSoundPlayer>(); }  }
	private int _lastScoreMonsters;
	public int lastScoreMonsters { get { return _lastScoreMonsters; } }
	private int _lastScoreMeters;
	public int lastScoreMeters { get { return _lastScoreMeters; } }
	private bool _lastScorePlayerDied;
	public bool lastScorePlayerDied { get { return _lastScorePlayerDied; } }

	void Awake () {
		// Only the first instance becomes Instance; later ones remain but are not reachable
		// through it.
		if(_Instance == null) _Instance = this;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}

	public void LoadHome () {
		_levelToLoad = "Home";
		_screenFader.FadeIn();
	}

	public void LoadIntro () {
		SceneLoader.sceneToPreload = "Intro";
		_levelToLoad = "Loading";
		_screenFader.FadeIn();
	}

	public void LoadOutro () {
		_levelToLoad = "Outro";
		_screenFader.FadeIn();
	}

	public void LoadCredits () {
		_levelToLoad = "Credits";
		_screenFader.FadeIn();
	}

	public void LoadHelp () {
		_levelToLoad = "Help";
		_screenFader.FadeIn();
	}

	public void LoadLevel (string __level) {
		SceneLoader.sceneToPreload = __level;
		_levelToLoad = "Loading";
		_screenFader.FadeIn();
	}

	public void LoadScoring () {
		_levelToLoad = "Scoring";
		_screenFader.FadeIn();
	}

	public void ScreenFaderFadeInComplete () {
		// Skips loading while a level load is already in progress, so a second fade-in completion
		// starts no second load.
		if (!Application.isLoadingLevel) {
			Application.LoadLevel (_levelToLoad);
		}
	}

	public void ScreenFaderFadeOutComplete () {
		
	}

	/// <summary>
	/// Results persist until the next call.
	/// </summary>
	public void SetScore (int __nbMonsters, int __nbMeters, bool __lastScorePlayerDied) {
		_lastScoreMonsters = __nbMonsters;
		_lastScoreMeters = __nbMeters;
		_lastScorePlayerDied = __lastScorePlayerDied;
	}
}
