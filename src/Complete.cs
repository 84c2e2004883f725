/*
 * Level-complete screen. Each time it is enabled it adds 100 coins, slides its panels in, moves
 * selectedlevel forward and unlocks that level in a stored lock string. It then schedules an
 * interstitial after a configured delay. Replay undoes the level advance before reloading, and
 * home and next return to the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Complete : MonoBehaviour {
	public Text _displaycoins;
	/// <summary>
	/// The lock string holds one character per level, and '1' marks a level as unlocked. The
	/// default has 25 characters with only level 1 open.
	/// </summary>
	string LOCKKEY="BMXRACERLEVELLOCKS";
	[Header("Anim Props")]
	public GameObject welldone;
	public GameObject greatjob,replay,home,nxt,vid,coins;
	public static Complete ins;
	bool advanced = false;
	void Start () {
		ins = this;
	}
	
	void OnEnable () {
		// This runs on every enable, so showing the panel again awards another 100 coins.
		GameManager.SavedCoins += 100;
		_displaycoins.text = GameManager.SavedCoins.ToString ();
		iTween.MoveFrom (greatjob, iTween.Hash("x", 1000,"time",0.2f,
			"easeType", iTween.EaseType.easeOutSine, "islocal", true));	
		iTween.MoveFrom (welldone, iTween.Hash("x", -1000,"time",0.2f,
			"easeType", iTween.EaseType.easeOutSine, "islocal", true));

		iTween.MoveFrom (vid, iTween.Hash("x", -1000,"time",0.2f,
			"easeType", iTween.EaseType.easeOutSine, "islocal", true));

		iTween.MoveFrom (coins, iTween.Hash("x", 1000,"time",0.2f,
			"easeType", iTween.EaseType.easeOutSine, "islocal", true));

		// The buttons rise in one after another, with delays of 0.2, 0.4 and 0.7 s.
		iTween.MoveFrom (replay, iTween.Hash("y", -1000,"time",0.2f, "delay",0.2f,
			"easeType", iTween.EaseType.easeOutSine, "islocal", true));

		iTween.MoveFrom (home, iTween.Hash("y", -1000,"time",0.2f, "delay",0.4f,
			"easeType", iTween.EaseType.easeOutSine, "islocal", true));

		iTween.MoveFrom (nxt, iTween.Hash("y", -1000,"time",0.2f, "delay",0.7f,
			"easeType", iTween.EaseType.easeOutSine, "islocal", true));

		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip3 ();
		}

		// 25 is the last level. From there, nothing is unlocked and the next button is hidden.
		if (GameManager.selectedlevel < 25) {
			GameManager.selectedlevel++;
			advanced = true;
			SetUnlockLevel (GameManager.selectedlevel);
		} else {
			advanced = false;
			nxt.SetActive (false);
		}
		Invoke ("ShowAd",GirlGameConfigs.LCDelay);

		print ("SHOWING LEVEL COMPLETE AD");

	}
		
	void ShowAd(){
		AdMobManager._AdMobInstance.showInterstitial();
	}

	public void updateCoinsNew(){
		_displaycoins.text = GameManager.SavedCoins.ToString ();
	}

	public void OnReplayClick(){
		CheckPointController.Reset ();
		// advanced means selectedlevel was already incremented. For example, finishing level 3
		// sets it to 4, and this brings it back so "Level 3" reloads.
		if (advanced) {
			GameManager.selectedlevel--;
		}
		SceneManager.LoadScene ("Level "+GameManager.selectedlevel);
	}

	public void OnHomeClick(){
 		SceneManager.LoadScene ("Menu");
		AdMobManager._AdMobInstance.showInterstitial();
	}

	public void OnNextClick(){
 		MoveToLevels ();
		AdMobManager._AdMobInstance.showInterstitial();
	}

	public void MoveToLevels(){
		UIManager.Externalload = UIManager.DefaultPage.showLevels;
		SceneManager.LoadScene ("Menu");
	}

	public void SetUnlockLevel(int lno){
		// Copies the stored string and sets character lno-1 to '1'. For example, lno 3 on the
		// default gives "1010000…". If lno is outside 1 to the string length, the string is stored
		// unchanged.
		string locks = PlayerPrefs.GetString (LOCKKEY, "1000000000000000000000000");
		string lckstr=string.Empty;
		for (int i = 0; i <locks.Length; i++) {
			if (lno == i + 1) {
				lckstr += "1";
			} else {
				lckstr +=locks[i];
			}
		}
		PlayerPrefs.SetString (LOCKKEY, lckstr);
	}
}
