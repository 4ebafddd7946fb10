/*
 * Pages through help images: Next cycles the steps 0, 1, 2, 0 and tweens an alpha from 0 to 1 over
 * FadeDuration.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpScreen : MonoBehaviour {

	public Image image1;
	public Image image2;
	public Image image3;
	private int _currentStep;

	public float FadeDuration = 1f;

	// Use this for initialization
	void Start () {
		_currentStep = 0;
		ApplicationManager.Instance.screenFader.FadeOut();

	}

	public void ButtonHome() {
		ApplicationManager.Instance.LoadHome();
	}

	public void ButtonNext() {

		if( _currentStep < 2 ) {
			_currentStep++;
		}
		else {
			_currentStep = 0;
		}

		iTween.ValueTo(gameObject, iTween.Hash("from",0f,"to",1f, "time", FadeDuration, "onupdate","_onTweenUpdate"));

	}

	/// <summary>
	/// Step 1 fades image2 in, step 2 fades image3 in over it, and step 0 fades both out to show
	/// what lies beneath.
	/// </summary>
	private void _onTweenUpdate( float __value ) {

		if( _currentStep == 1 ) {
			image2.color = new Color(1,1,1,__value);
		}
		else if( _currentStep == 2 ) {
			image3.color = new Color(1,1,1,__value);
		}
		else {
			image2.color = new Color(1,1,1,1-__value);
			image3.color = new Color(1,1,1,1-__value);
		}
	}
}
