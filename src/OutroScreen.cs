/*
 * Closing screen: it fades on start; Home fades the background music and returns home, and another
 * button opens an external web page.
 */
using UnityEngine;

public class OutroScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ApplicationManager.Instance.screenFader.FadeOut();
	}

	public void Button_Home() {
		ApplicationManager.Instance.backgroundSoundPlayer.FadeOut();
		ApplicationManager.Instance.LoadHome();
	}

	public void Button_Facebook() {
		Application.OpenURL("https://social.example/game-page/");
	}
}
