using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The button names are the reverse of Menu's: On_Click unmutes and Off_Click mutes.
/// </summary>
public class Setting : MonoBehaviour {
    public GameObject OnBtn, OffBtn;

    // Use this for initialization
    void Start () {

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
        AudioListener.volume = 1;

    }
    public void Off_Click()
    {
        OffBtn.SetActive(false); OnBtn.SetActive(true);
        AudioListener.volume = 0;
    }

    public void OnBackClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowMenu();
    }
}
