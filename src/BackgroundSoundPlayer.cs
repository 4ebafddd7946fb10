/*
 * Plays one background clip at a time on the sibling AudioSource, starting each new clip from
 * silence and fading it in over 0.7 s. The three public Play methods all pass through _playClip,
 * which ignores a clip that is already assigned. FadeIn and FadeOut share one iTween tween name,
 * so starting either one cancels the fade already running. Only a finished FadeOut stops playback
 * and clears the clip, through Stop.
 */
using UnityEngine;

public class BackgroundSoundPlayer : MonoBehaviour
{
    public AudioClip	Music_Home;
    public AudioClip	Music_End;
    public AudioClip	Music_Victory;

    private AudioSource	_audioSource;


    void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    public void Stop()
    {
        _audioSource.Stop();
        // Clearing the clip lets _playClip start that same clip again later, because it returns
        // early when the assigned clip already matches.
        _audioSource.clip = null;
    }

    public void PlayHomeIntroMusic()
    {
        _playClip(Music_Home);
    }

    public void PlayEndMusicLost()
    {
        _playClip(Music_End);
    }

    public void PlayEndMusicWon()
    {
        _playClip(Music_Victory);
    }

    void _playClip(AudioClip __clip)
    {
        if (_audioSource.clip == __clip)
            return;

        _audioSource.Stop();
        _audioSource.clip = __clip;
        // Volume starts at zero so that FadeIn can ramp it from 0 to 1 out of silence.
        _audioSource.volume = 0;
        _audioSource.Play();
        FadeIn();
    }

    public void FadeIn()
    {
        // Stopping by name first keeps a running FadeOut from finishing later and calling Stop on
        // the newly started clip.
        iTween.StopByName("BackgroundSoundPlayerVolume");
        iTween.ValueTo(gameObject, iTween.Hash(
            "name", "BackgroundSoundPlayerVolume",
            "from", 0f,
            "to", 1f,
            "time", 0.7f,
            "onupdate", "_VolumeChangeUpdate"));
    }

    public void FadeOut()
    {
        iTween.StopByName("BackgroundSoundPlayerVolume");
        iTween.ValueTo(gameObject, iTween.Hash(
            "name", "BackgroundSoundPlayerVolume",
            "from", 1f,
            "to", 0f,
            "time", 0.7f,
            "onupdate", "_VolumeChangeUpdate",
            "oncomplete", "_FadeOutComplete"));
    }

    void _VolumeChangeUpdate(float __value)
    {
        _audioSource.volume = __value;
    }

    void _FadeOutComplete()
    {
        Stop();
    }
}
