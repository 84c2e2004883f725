/*
 * Main menu panel. On Start it pads older saved level-lock and video-unlock strings to 25
 * characters and adds the free-resumes key if it is absent; each enable syncs the sound buttons to
 * AudioListener.volume and plays intro tweens. Its buttons switch panels through UIManager, which
 * deactivates this object, and most of them play the RPlayer click clip.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {
    public GameObject OnBtn, OffBtn;
    public GameObject title,playbtn, aud;
	// Use this for initialization
	void Start () {
        string levellockskey = "BMXRACERLEVELLOCKS";
        #region BIKES Unlocks
        // The marker key gates the padding, but it is written only when the lock string was
        // padded, so a save already at 25 characters repeats this check on every Start.
        if (!PlayerPrefs.HasKey("bmxracerbikelevel__25"))
        {


            string val = PlayerPrefs.GetString(levellockskey, "1000000000000000000000000");

            // A 20-character lock string gains five '0' characters and reaches 25, the length
            // SelectLevel and Shop compare against; the loop copies val unchanged before the
            // append.
            if (val.Length <= 20)
            {
                string restring = string.Empty;
                for (int i = 0; i < val.Length; i++)
                {
                    restring += val[i];
                }
                restring += "00000";
                PlayerPrefs.SetString(levellockskey, restring);
                PlayerPrefs.SetString("bmxracerbikelevel__25", "IncSuc");
            }

            string val1 = PlayerPrefs.GetString("VideosUnlocks", "bcdefghijklmnopqrstuvvvvv");
            // The video string is padded the same way with five 'v' characters, so 20 becomes 25.
            if (val1.Length <= 20)
            {
                val1 += "vvvvv";
                PlayerPrefs.SetString("VideosUnlocks", val1);
            }

            
        }
        #endregion

        if (!PlayerPrefs.HasKey(StoreManager.freeResumesPurchased))
        {
            PlayerPrefs.SetString(StoreManager.freeResumesPurchased, "false");
        }
    }

    void OnEnable()
    {
        // Only an exact 0 counts as muted, which is the value On_Click writes.
        if (AudioListener.volume == 0)
        {
            OffBtn.SetActive(true); OnBtn.SetActive(false);
        }else
        {
            OffBtn.SetActive(false); OnBtn.SetActive(true);
        }

        iTween.MoveFrom(title, iTween.Hash("x", -1200, "y", 0, "time", 0.75f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(playbtn, iTween.Hash("x", -900, "y", 300 ,"time", 0.5f,"delay", 0.4f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.ScaleFrom(aud, iTween.Hash("x", 0, "y", 0, "time", 1, "delay", 1.2f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
        Invoke("ShowGplus", 1.5f);

    }

	public void OnPlayClick () {
		
		iTween.PunchScale (playbtn, iTween.Hash ("x", 0.5f, "y", 0.5f));
		// The 0.5 s delay lets the punch tween show before playclick hides the menu.
		Invoke ("playclick", 0.5f);
	}
	void playclick()
	{
		UIManager.Instance.ShowLevelSelection();
        gameObject.SetActive(false);
        RPlayer.Instance.PlayClip1();
	}
    public void OnSettingClick()
    {
        UIManager.Instance.ShowSettings();
        gameObject.SetActive(false);
    }
    public void OnShopClick()
    {
        UIManager.Instance.ShowShop();
        gameObject.SetActive(false);
        // This is set after ShowShop, so Shop.OnBackClick reactivates this menu.
        UIManager.Instance.PrevPage = gameObject;
        RPlayer.Instance.PlayClip1 ();
    }
    /// <summary>
    /// OnBtn shows while the sound is on, so On_Click mutes and Off_Click unmutes, as in Setting.cs.
    /// </summary>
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
    public void MoreGTAGames()
    {
		Invoke ("moreclick", 0.5f);
    }
	void moreclick()
	{
        RPlayer.Instance.PlayClip1();
    }
	public void RateUsClick()
	{
        RPlayer.Instance.PlayClip1();
    }
}
