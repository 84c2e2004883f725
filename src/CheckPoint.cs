/*
 * The first Player-tagged entry reports this checkpoint's index to the CheckPointController
 * singleton. If there is a child effect, it is lifted and then hidden.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	public int index = -1;

	bool activated = false;
	GameObject eff;

	void Start () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player" && !activated) {
			activated = true;
			// The position and rotation come from the collider's grandparent transform. The
			// controller keeps only the index.
			CheckPointController.obj.CallTrigger (index, other.transform.parent.parent.position,other.transform.parent.parent.eulerAngles);
			if (transform.childCount > 0) {
				eff = transform.GetChild (0).gameObject;
				GameObject ef = eff.transform.GetChild (1).gameObject;
				iTween.MoveTo (ef, iTween.Hash ("y", ef.transform.position.y + 5f, 
					"time", 1f));
				// Hides the effect three seconds after entry, once its one-second rise has
				// finished.
				Invoke ("HideEff",3f);
			}
		}
	}

	void HideEff(){
		eff.SetActive (false);
	}
}
