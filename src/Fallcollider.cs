/*
 * Logs every collider that enters this trigger and shows the fail screen through UIManager for
 * Player-tagged ones.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Fallcollider : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		print ("got obj:"+other.name);
		if (other.tag == "Player") {
			UIManager.Instance.ShowFail ();
		}
	}
	
}
