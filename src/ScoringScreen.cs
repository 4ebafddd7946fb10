/*
 * Shows the last run's monster count, distance in meters and a won or lost image from
 * ApplicationManager, then plays the matching end music. Home goes to the outro; Replay fades the
 * music and reloads the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoringScreen : MonoBehaviour {
	public Text LabelNbMonsters;
	public Text LabelNbMeters;
	public Image ImageWon;
	public Image ImageLost;
	// Use this for initialization
	void Start () {
		ApplicationManager.Instance.screenFader.FadeOut();
		LabelNbMonsters.text = ApplicationManager.Instance.lastScoreMonsters.ToString();
		LabelNbMeters.text = ApplicationManager.Instance.lastScoreMeters.ToString() + " m";
		// Exactly one of the two images is shown, chosen by lastScorePlayerDied.
		ImageWon.gameObject.SetActive( ! ApplicationManager.Instance.lastScorePlayerDied );
		ImageLost.gameObject.SetActive(ApplicationManager.Instance.lastScorePlayerDied );




		if( ApplicationManager.Instance.lastScorePlayerDied ) {
			ApplicationManager.Instance.backgroundSoundPlayer.PlayEndMusicLost();
		}
		else {
			ApplicationManager.Instance.backgroundSoundPlayer.PlayEndMusicWon();
		}

	}

	// Update is called once per frame
	void Update () {

	}

	public void Button_Home() {
		ApplicationManager.Instance.LoadOutro();
	}

	public void Button_Replay() {

		ApplicationManager.Instance.backgroundSoundPlayer.FadeOut();
		ApplicationManager.Instance.LoadLevel("level01");
	}
}
