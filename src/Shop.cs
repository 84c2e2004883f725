/*
 * Shop panel. Each enable slides in the title, the back button and three icons, then disables the
 * icons whose unlocks are already complete according to PlayerPrefs. The back button hides the
 * shop and reactivates UIManager.PrevPage, which whatever opens the shop must set.
 */
using UnityEngine;
using UnityEngine.UI;
public class Shop : MonoBehaviour {

    [Header("Anim Prop")]
    public GameObject title;
    public GameObject backbtn,icn2, icn3,icn4;
    

    public Text txt1, txt2,txt3,txt4;
    bool bothunlockd = false;

    // Use this for initialization
    void Start () {
        
    }

    private void OnEnable()
    {
        
        iTween.MoveFrom(title, iTween.Hash("y", 800, "time", 1, "delay", 0, "islocal", true));
        iTween.MoveFrom(backbtn, iTween.Hash("x", -800 ,"time", 1, "delay", 0, "islocal", true));
        // The 0.2, 0.4 and 0.6 s delays make the three icons arrive one after another.
        iTween.MoveFrom(icn2, iTween.Hash("y", -800, "time", 1, "delay", 0.2, "islocal", true));
        iTween.MoveFrom(icn3, iTween.Hash("y", -800, "time", 1, "delay", 0.4, "islocal", true));
        iTween.MoveFrom(icn4, iTween.Hash("y", -800, "time", 1, "delay", 0.6, "islocal", true));
        // Each check compares a whole string: five '1' characters for the bike key and 25 for the
        // level key. Any other value leaves the icon active.
        if (PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY") == "11111")
        {
            icn2.GetComponent<Button>().interactable = false;
            icn2.transform.GetChild(1).gameObject.SetActive(false);
        }

        if (PlayerPrefs.GetString("BMXRACERLEVELLOCKS") == "1111111111111111111111111")
        {
            icn3.GetComponent<Button>().interactable = false;
            icn3.transform.GetChild(2).gameObject.SetActive(false);
        }
        // icn4 is disabled only when both of the previous conditions hold.
        if ((PlayerPrefs.GetString("BMXRACERLEVELLOCKS") == "1111111111111111111111111") &&
            (PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY") == "11111"))
        {
            icn4.transform.GetChild(2).gameObject.SetActive(false);
            icn4.GetComponent<Button>().interactable = false;
        }
    }
    public void OnBackClick()
    {
        
		if (RPlayer.Instance)
		{
			RPlayer.Instance.PlayClip1 ();
		}
        gameObject.SetActive(false);
        // PrevPage is set by the caller that opened the shop; a shop shown on load returns to the Menu.
        UIManager.Instance.PrevPage.SetActive(true);
    }

}
