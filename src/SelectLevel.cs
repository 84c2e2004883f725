/*
 * Level selection panel. It shows the saved coins, animates its widgets in, and disables the
 * unlock button once all 25 saved lock characters are '1'. On an icon click it stores
 * GameManager.selectedlevel, shows a one-second loading screen and then loads the level, or Help
 * first. It also keeps one character per level under VideosUnlocks and moves that level's
 * character one step back through vidnos after a successful unlock video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SelectLevel : MonoBehaviour {
    public GameObject LRoot;
    public GameObject[] LIcon;
    int totallevels;
    public Text _displaycoins;
    [Header("Anim Props")]
    public GameObject title;
    public GameObject backbtn,coins,watchvid, icns;
    string LOCKKEY = "BMXRACERLEVELLOCKS";

    /// <summary>
    /// Holds the level number from the last OnVidClick; -1 means no video reward is pending.
    /// </summary>
    int vidclicklevel = -1;

    /// <summary>
    /// Ordered 'a' to 'y'; a character's position in this array is the value that DecVidIndx
    /// lowers.
    /// </summary>
    char[] vidnos={ 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y' };

    public Button unlockbtn;
    public static SelectLevel obj;
    // Use this for initialization
    void Start () {
        InitLevels();
        obj = this;
        InitVids();
    }
    void InitVids()
    {
        string val1 = PlayerPrefs.GetString("VideosUnlocks", "bcdefghijklmnopqrstuvvvvv");
    }
    /// <summary>
    /// subtrac the indx of char 
    /// </summary>
    /// <param name="lno"></param>
    public void DecVidIndx(int lno)
    {
        string val = PlayerPrefs.GetString("VideosUnlocks", "bcdefghijklmnopqrstuvvvvv");

        // lno is 1-based, so level 1 reads character 0.
        char chr = val[lno - 1];
        int indx = getindxonchar(chr);

        // Index 0 is the floor: 'b' (1) becomes 'a' (0), and 'a' stays 'a'.
        if (indx > 0)
        {
            indx--;
        }


        string restring = string.Empty;

        print("Getting Saved string:" + val);
        // Rebuilds the string with only position lno - 1 replaced. For example, with the default
        // string and lno 1, 'b' becomes 'a', giving "acdef...".
        for (int i = 0; i < val.Length; i++)
        {
            if (i == lno - 1)
                restring += (vidnos[indx]);
            else
                restring += val[i];
        }


        PlayerPrefs.SetString("VideosUnlocks", restring);
        InitVids();
    }
    int getindxonchar(char st)
    {
        int indx = -1;
        for (int i = 0; i < vidnos.Length; i++)
        {
            if (st == vidnos[i])
            {
                indx = i;
                break;
            }
        }
        return indx;
    }
    public void UpdateCoins()
    {
        _displaycoins.text = GameManager.SavedCoins.ToString();
    }
    void OnEnable()
    {
        // OnEnable runs before Start, so the array is sized here before InitLevels fills it.
        totallevels = LRoot.transform.childCount;
        LIcon = new GameObject[totallevels];

        
        _displaycoins.text = GameManager.SavedCoins.ToString();

        iTween.MoveFrom(icns, iTween.Hash("x", 2000, "time",1, "delay", 0.7f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(title, iTween.Hash("y", 500, "time", 1,"delay",0f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(backbtn, iTween.Hash("x", -700, "time", 1,"delay", 0.3f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(coins, iTween.Hash("x", 1500, "time", 1,"delay", 0.3f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));





        
        // Only the exact string of 25 '1' characters disables the button; any other saved value
        // leaves it usable.
        if (PlayerPrefs.GetString(LOCKKEY) == "1111111111111111111111111")
        {
            unlockbtn.interactable = false;
        }
    }
    public void OnIconClick(int levelno)
    {
        CheckPointController.Reset();
        GameManager.selectedlevel = levelno;

        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayClip1();
        }

        // ShowLoading stops the music, and the one-second Invoke keeps the loading panel visible
        // before the scene loads.
        UIManager.Instance.ShowLoading();
        Invoke("LoadLevel", 1);
    }
    void LoadLevel()
    {
        // The help scene comes first until Help marks it seen.
        if (!PlayerPrefs.HasKey("bmxracerhelpkey"))
            SceneManager.LoadScene("Help");
        else
            SceneManager.LoadScene("Level " + GameManager.selectedlevel);
    }

    public void OnVidClick(int no)
    {
        vidclicklevel = no;
    }
    public void WatchUnlockVidSuccess()
    {
        // Nothing happens unless OnVidClick chose a level first; resetting the field afterwards
        // keeps one success from being applied twice.
        if (vidclicklevel == -1)
        {
            return;
        }
            DecVidIndx(vidclicklevel);
        vidclicklevel = -1;
    }

    void InitLevels()
    {
      
        for (int i = 0; i < LRoot.transform.childCount; i++)
        {
            LIcon[i] = LRoot.transform.GetChild(i).gameObject;
        }
    }
    public void OnBackClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowMenu();
        
        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayClip1();
        }
    }


    public void OnVideo_200_Coins()
    {
        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayClip1();
        }


    }

    public void OnCoinsClick()
    {
        gameObject.SetActive(false);
        UIManager.Instance.ShowShop();
        UIManager.Instance.PrevPage = gameObject;
        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayClip1();
        }
    }
}
