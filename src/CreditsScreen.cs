/*
 * Starts the shared screen fade on load; its buttons return home or open an external page in the
 * browser.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreditsScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ApplicationManager.Instance.screenFader.FadeOut();
	}

	public void LoadHome() {
		ApplicationManager.Instance.LoadHome();
	}

	public void Button_Facebook() {
		Application.OpenURL("https://social.example/game-page/");
	}
}
