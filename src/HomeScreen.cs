/*
 * Home menu: on start it plays the intro music and the fade, and its three buttons ask
 * ApplicationManager to load the intro, credits or help.
 */
using UnityEngine;

public class HomeScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ApplicationManager.Instance.backgroundSoundPlayer.PlayHomeIntroMusic();
		ApplicationManager.Instance.screenFader.FadeOut();
	}

	public void Button_Play() {
		ApplicationManager.Instance.LoadIntro();
	}

	public void Button_Credits() {
		ApplicationManager.Instance.LoadCredits();
	}

	public void Button_Help() {
		ApplicationManager.Instance.LoadHelp();
	}


}
