/*
 * Settings panel with the same mute toggle as Menu; its back button returns to the menu through
 * UIManager.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// As on Menu: On_Click mutes and Off_Click unmutes.
/// </summary>
public class Setting : MonoBehaviour {
    public GameObject OnBtn, OffBtn;

    // Use this for initialization
    void Start () {

        // Syncs the buttons to the current volume once, at Start, so a mute state set on another
        // panel shows here.
        if (AudioListener.volume == 0)
        {
            OffBtn.SetActive(true); OnBtn.SetActive(false);
        }
        else
        {
            OffBtn.SetActive(false); OnBtn.SetActive(true);
        }

    }
    public void On_Click()
    {
        OffBtn.SetActive(true); OnBtn.SetActive(false);
        AudioListener.volume = 0;

    }
    public void Off_Click()
    {
        OffBtn.SetActive(false); OnBtn.SetActive(true);
        AudioListener.volume = 1;
    }

    public void OnBackClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowMenu();
    }
}
