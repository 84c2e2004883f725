// Stand-ins for the ad service (AdMobManager, GamePromoManager) and the billing service
// (StoreManager). No ads are shown and nothing is bought: they print what the service would show,
// and a watched reward video is handed on as the ad network's completion callback would.
using UnityEngine;

public class AdMobManager : MonoBehaviour {
	public static AdMobManager _AdMobInstance;

	void Awake () {
		_AdMobInstance = this;
	}

	public void showInterstitial () {
		print ("Ad: interstitial shown");
	}

	public void showRewardVideo () {
		print ("Ad: rewarded video watched to the end");
		if (Fail.obj && Fail.obj.gameObject.activeInHierarchy) {
			Fail.obj.resumeGameDone ();
		} else if (SelectLevel.obj && SelectLevel.obj.gameObject.activeInHierarchy) {
			SelectLevel.obj.WatchUnlockVidSuccess ();
		}
	}
}

public class GamePromoManager {
	public static GamePromoManager _GamePromoManager = new GamePromoManager ();

	public void ShowPromoAdvertisement () {
		Debug.Log ("Ad: promo shown");
	}
}

/// <summary>
/// Always unpaid: nothing here sets the purchase key.
/// </summary>
public class StoreManager {
	public static string freeResumesPurchased = "FreeResumesPurchased";
}
