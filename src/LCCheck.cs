/*
 * Only the first Player entry acts: it sets completed, which makes UIManager.ShowFail return
 * early, shows the complete screen and stores 1 under the active scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LCCheck : MonoBehaviour {
	public static bool completed = false;
	bool lc;

	void OnTriggerEnter(Collider other) {
		print ("got obj:"+other.name);
		if ((other.tag == "Player") && (!lc)) {
			lc = true;
			completed = true;
			UIManager.Instance.ShowComplete ();
			PlayerPrefs.SetInt (SceneManager.GetActiveScene ().name, 1);
		}
	}
}
