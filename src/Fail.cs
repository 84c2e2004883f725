/*
 * Crash screen. If a checkpoint was reached, it shows an instant page with a five-second countdown
 * and resume options. When the countdown ends or the page is closed, it switches to the fail page.
 * With no checkpoint, it goes straight to the fail page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Fail : MonoBehaviour {


	public static Fail obj=null;
	public GameObject instantpage;
	public GameObject failpage;
	public Text _displaycoins;
	public Text _closetimer;

	[Header("Anim Props")]
	public GameObject crashtxt;
	public GameObject crashvid,fail,betterluck,watchvid,coins,vid2,homebtn,replaybtn;
	public GameObject watchVideoBtn;
	int closetime=5;

	public static bool failplayonce=false;

	// Use this for initialization
	void Start () {
		obj = this;
       	
    }

	void OnEnable(){
		// failplayonce is static, so later enables do nothing until a resume, home or replay
		// handler clears it.
		if (failplayonce) {
			return;
		}

		// With no checkpoint there is nothing to resume from, so the countdown is skipped.
		if (CheckPointController.obj.TriggeredIndex () < 0) {
			failplayonce = true;
			closetime = 0;
			ShowFail ();
			return;
		}

		instantpage.SetActive (true);
		failpage.SetActive (false); 
		iTween.MoveFrom (crashtxt, iTween.Hash("x",1000,"time",0.2f,
			"islocal", true,"easeType",iTween.EaseType.easeOutSine));
		iTween.MoveFrom (crashvid, iTween.Hash("x",-1000, "time",0.2f, 
			"islocal", true,"easeType",iTween.EaseType.easeOutSine));

		failplayonce = true;

		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip2 ();
		}   
        
        // RunTimer decrements before it displays, so the countdown shows 04 down to 00.
        closetime = 5;

		// The interstitial is scheduled here as well as in ShowFail when ShowLFAd is set, so it
		// can be requested twice.
		Invoke ("RunTimer",1);
		Invoke ("ShowAd",1);

		// if purchase free resume clicked
		if (PlayerPrefs.GetString (StoreManager.freeResumesPurchased)=="true"){
			watchVideoBtn.SetActive (false);

		} else {
			watchVideoBtn.SetActive (true);
		}
	}

	void ShowAd(){
		AdMobManager._AdMobInstance.showInterstitial();
	}

	public void updateCoinsNew(){
		_displaycoins.text = GameManager.SavedCoins.ToString ();
	}

	void RunTimer(){
		closetime--;
		// The "0" prefix relies on closetime being one digit. Starting at 5, the display reads
		// "04" after one second and "00" after five, and then ShowFail runs.
		_closetimer.text = "0" + closetime.ToString ();
		if (closetime > 0) {
			Invoke ("RunTimer",1);
		} else {
			ShowFail ();
		}
	}

	void ShowFail(){
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip4 ();
		}

		instantpage.SetActive (false);
		failpage.SetActive (true); 
		iTween.MoveFrom (fail, iTween.Hash("x",1000, "time",0.2f,
			"islocal", true,"easeType",iTween.EaseType.easeOutSine));
		iTween.MoveFrom (betterluck, iTween.Hash("x",-1000, "time",0.2f, 
			"islocal", true,"easeType",iTween.EaseType.easeOutSine));
		iTween.MoveFrom (watchvid, iTween.Hash("y",-1000, "time",0.2f, 
			"islocal", true,"easeType",iTween.EaseType.easeOutSine));

		iTween.MoveFrom (coins, iTween.Hash("x",-1000, "time",0.2f, 
			"islocal", true,"easeType",iTween.EaseType.easeOutSine));

		iTween.MoveFrom (vid2, iTween.Hash("x",1000, "time",0.2f, 
			"islocal", true,"easeType",iTween.EaseType.easeOutSine));

		iTween.ScaleFrom (replaybtn, iTween.Hash("x",0,"y",0, "time",0.5f,
			"easeType",iTween.EaseType.easeInOutBack, "islocal",true));

		iTween.ScaleFrom (homebtn, iTween.Hash("x",0,"y",0, "time",0.25f,
			"easeType",iTween.EaseType.easeInOutBack, "islocal",true));
		
		_displaycoins.text = GameManager.SavedCoins.ToString ();
		if (GirlGameConfigs.ShowLFAd) {
			Invoke ("ShowAd", GirlGameConfigs.LFDelay);
		}

	}

	public void OnCloseIns(){
		// Cancels the pending tick so the countdown cannot call ShowFail a second time.
		CancelInvoke ("RunTimer");
		ShowFail ();
	}

	public void ResumeOnVideoInsClick(){
		AdMobManager._AdMobInstance.showRewardVideo();
	}

	// free resumes callback
	public void FreeResumes(){
		Debug.Log ("Free Resumes Btn");
	}

	//on video complete callback
	public void resumeGameDone(){
		// The reloaded level's CheckPointController puts the bike at the last checkpoint, because
		// lasttriggered is static.
		failplayonce = false;
		SceneManager.LoadScene ("Level "+GameManager.selectedlevel);
	}

	public void ResumeOnVidFailClick(){
		failplayonce = false;
		print ("Request for Resume..");
		AdMobManager._AdMobInstance.showRewardVideo();

	}

	public void OnHomeClick(){
		failplayonce = false;
		SceneManager.LoadScene ("Menu");
	}
	public void OnReplayClick(){
		failplayonce = false;
		// Replay opens the menu's level page rather than reloading the level directly.
		UIManager.Externalload = UIManager.DefaultPage.showLevels;
		SceneManager.LoadScene ("Menu");
		AdMobManager._AdMobInstance.showInterstitial();
	}
}
