/*
 * Shows intro images one by one while Level01 loads in the background with activation held back.
 * Next fades in each following image and, on the last one, swaps Next and Skip for Play. Skip or
 * Play fades the music and the screen, then releases the loaded scene a second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IntroductionScreen : MonoBehaviour {

	public Image[] images;
	public GameObject ButtonSkip;
	public GameObject ButtonNext;
	public GameObject ButtonPlay;

	private int _currentImageIndex;

	public float FadeDuration = 1f;

	private Image _currentImage {
		get {
			return images[_currentImageIndex];
		}

	}

	private AsyncOperation _loader;

	private bool _buttonSkipShown;
	// Use this for initialization
	void Start () {
		ApplicationManager.Instance.screenFader.FadeOut();
		ButtonNext.SetActive(true);
		ButtonPlay.SetActive(false);
		_loader = Application.LoadLevelAsync("Level01");
		_loader.allowSceneActivation = false;
	}

	// Update is called once per frame
	void Update () {
		if( _loader == null ) return;
		// With activation held, async progress stops at 0.9, so above 0.85 means the level is
		// nearly ready; the flag makes the Skip fade run once.
		if( _loader.progress > 0.85 && !_buttonSkipShown ) {
			_buttonSkipShown = true;
			iTween.ValueTo(gameObject, iTween.Hash("from",0,"to",1, "time", 1f, "onupdate","_tweenSkipUpdate"));
		}

	}

	private void _tweenSkipUpdate( float __value ) {
		Color newColor = new Color(1,1,1,__value);
		ButtonSkip.GetComponent<Image>().color = newColor;
	}

	private void _loadLevel1() {

		ApplicationManager.Instance.backgroundSoundPlayer.FadeOut();
		ApplicationManager.Instance.screenFader.FadeIn();
		StartCoroutine( _lateLoadLevel() );
	}

	IEnumerator _lateLoadLevel() {
		yield return new WaitForSeconds(1);

		_loader.allowSceneActivation = true;
	}

	public void Button_Next() {
		_currentImageIndex++;

		// Index Length-1 is the last image, e.g. with 4 images the third press reaches index 3.
		if( _currentImageIndex >= images.Length -1 ) {
			ButtonNext.SetActive(false);
			ButtonSkip.SetActive(false);
			ButtonPlay.SetActive(true);
		}

		iTween.ValueTo(gameObject, iTween.Hash("from",0f,"to",1f, "time", FadeDuration, "onupdate","_onTweenUpdate"));

	}

	public void Button_Skip() {

		_loadLevel1();
	}

	public void Button_Play() {

		_loadLevel1();
	}

	private void _onTweenUpdate( float __value ) {
		_currentImage.color = new Color(1,1,1,__value);
	}
}
