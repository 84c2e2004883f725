/*
 * Pause panel buttons. Each restores Time.timeScale to 1, undoing the 0 set by
 * UIManager.OnPauseBtnClick, before it hides the panels or loads a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    public void OnContinueClick()
    {
        Time.timeScale = 1;
        UIManager.Instance.HideAll();

        // HideAll stops the music, so it is restarted here; Stop followed by Play starts the track
        // from the beginning.
        if (RPlayer.Instance)
        {
            RPlayer.Instance.StopMusic();
            RPlayer.Instance.PlayMusic();
        }
    }
    public void OnHomeClick()
    {
        CheckPointController.Reset();
        Time.timeScale = 1;
        UIManager.Instance.HideAll();
        SceneManager.LoadScene("Menu");
    }

    public void OnReplayClick()
    {
        CheckPointController.Reset();
        Time.timeScale = 1;
        UIManager.Instance.HideAll();
        // Scene names follow "Level " + number, e.g. "Level 3".
        SceneManager.LoadScene("Level "+GameManager.selectedlevel);
    }
}
