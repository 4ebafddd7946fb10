/*
 * Shows the level's distance and kill count, and toggles pause through LevelManager. The labels
 * refresh only once a LevelManager instance exists and reports Started, so until then they keep
 * their scene text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hud : MonoBehaviour
{

    public Text NbMettersText;
    public Text NbMonstersKilledText;

    public void Pause()
    {
        if (LevelManager.Instance.Paused)
        {
            LevelManager.Instance.UnPause();
        }
        else
        {
            LevelManager.Instance.Pause();
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (LevelManager.Instance && LevelManager.Instance.Started)
        {
            NbMettersText.text = LevelManager.Instance.NbMeters.ToString() + " m";
            NbMonstersKilledText.text = LevelManager.Instance.NbMonstersKilled.ToString();
        }
	}
}
