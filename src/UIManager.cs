/*
 * Switches between the panels of a scene. At Awake it shows one panel, chosen in the inspector or
 * by the static Externalload request. Its Show methods first call HideAll and then activate one
 * panel. HideAll stops RPlayer's music, so the menu, shop, level and upgrade pages restart it,
 * while the settings, pause, fail, complete and loading pages stay silent. It also stores PrevPage
 * for the shop's back button and handles pausing and the Escape key on the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public enum DefaultPage
    { showMenu, showSetting, showLevels, showUpgrade, showFail, showComplete,None, Shop }
    public static UIManager Instance;

    public GameObject Menu, LevelSelection, Upgrade, Pause, Fail, Complete, Loading,ShopUI, Setting;
    [Header("Default Show Page")]
    public DefaultPage showingpage;
    /// <summary>
    /// If external game manager requests a page show, this property is set instead
    /// </summary>
    public static DefaultPage Externalload = DefaultPage.None;
    public static string clickvidbtn = string.Empty;
    GameObject prev_page;
    void Awake()
    {
        // This static flag outlives scene loads, so it is cleared here; otherwise a finished level
        // would keep blocking ShowFail.
        LCCheck.completed = false;
        // An outside request takes priority over the value set in the inspector.
        if (Externalload != DefaultPage.None)
            showingpage = Externalload;

        // Only one branch below can match, because showingpage holds a single value.
        if (showingpage == DefaultPage.showMenu)
        {
            ShowMenu();
        }

        if (showingpage == DefaultPage.showSetting)
        {
            ShowSettings();
        }

        if (showingpage == DefaultPage.showLevels)
        {
            ShowLevelSelection();
        }

        if (showingpage == DefaultPage.showUpgrade)
        {
            ShowUpgrade();
        }

        if (showingpage == DefaultPage.showFail)
        {
            ShowFail();
        }
        if (showingpage == DefaultPage.None)
        {
            HideAll();
        }
        if (showingpage == DefaultPage.showComplete)
        {
            ShowComplete();
        }
        if (showingpage == DefaultPage.Shop)
        {
            ShowShop();
            PrevPage = Menu;
        }


        // Instance is set after the first page is shown; the Show methods here do not use it.
        Instance = this;
    }

    public void HideAll()
    {
        Menu.SetActive(false); Upgrade.SetActive(false); LevelSelection.SetActive(false);
        Pause.SetActive(false); Fail.SetActive(false); Loading.SetActive(false); Complete.SetActive(false);
        ShopUI.SetActive(false); Setting.SetActive(false);
        // Clearing the request here makes each external page request apply only once.
        Externalload = DefaultPage.None;
        if (RPlayer.Instance)
        {
            RPlayer.Instance.StopMusic();
        }

    }

    public void ShowMenu()
    {
        HideAll(); Menu.SetActive(true);
        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayMusic();
        }
    }
    public void ShowSettings()
    {  HideAll(); Setting.SetActive(true); }

    public void ShowShop()
    {
        HideAll(); ShopUI.SetActive(true);
        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayMusic();
        }
    }

    public void ShowLevelSelection()
    {
        HideAll(); LevelSelection.SetActive(true);
        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayMusic();
        }
    }

    public void ShowUpgrade()
    {
        HideAll(); Upgrade.SetActive(true);
        if (RPlayer.Instance)
        {
            RPlayer.Instance.PlayMusic();
        }
    }

    public void ShowFail()
    {   AdMobManager._AdMobInstance.showInterstitial();
        if (LCCheck.completed)
            return;

        HideAll();
        if (!Complete.activeInHierarchy)
        {
            Fail.SetActive(true);
        }
        
    }

    public void ShowComplete()
    {
        HideAll(); Complete.SetActive(true);
    }

    public void ShowPause()
    {
        HideAll(); Pause.SetActive(true);
    }

    public void ShowLoading()
    {
        HideAll(); Loading.SetActive(true);
        if (RPlayer.Instance)
        {
            RPlayer.Instance.StopMusic();
        }
    }

    /// <summary>
    /// holds the screen the user came from
    /// </summary>
    public GameObject PrevPage
    {
        get { return prev_page; }
        set { prev_page = value; }
    }



    public void OnPauseBtnClick()
    {
        ///if not on fail screen
        if (Fail.activeInHierarchy)
            return;
        // A timeScale of 0 freezes the game while it is paused; Pause sets it back to 1 on
        // continue, home or replay.
        Time.timeScale = 0;
        HideAll();
        ShowPause();
    }
    void Update()
    {
        // Escape acts only while the menu panel itself is active.
        if (Menu.activeSelf)
        { 
        if (Input.GetKeyDown(KeyCode.Escape))
        { GamePromoManager._GamePromoManager.ShowPromoAdvertisement(); }
            
        }

    }
}
