/*
 * Numbers the child checkpoints and keeps the last one reached in static state, which survives
 * scene reloads. On start it moves the object named Car_25 to that checkpoint's transform.
 */
using UnityEngine;

public class CheckPointController : MonoBehaviour {
	public static CheckPointController obj;
	GameObject[] checkpoints;

	static GameObject main;

	Vector3 savedposition,savedrotation;

	static int lasttriggered=-1;

	GameObject bike;

	void Awake(){
		obj = this;
		main = gameObject;
	}

	void Start () {
		Init ();
		bike = GameObject.Find ("Car_25");

		if (bike != null && TrigPos () != null && lasttriggered >= 0)
		{
			bike.transform.position = TrigPos ().position;
			bike.transform.eulerAngles = TrigPos ().eulerAngles;
		}
	}

	public int TriggeredIndex(){
		return lasttriggered;
	}

	void Init(){
		checkpoints = new GameObject[transform.childCount];
		for (int i = 0; i < transform.childCount; i++) {
			checkpoints [i] = transform.GetChild (i).gameObject;
			// Each CheckPoint's index is its sibling order, which TrigPos relies on when it calls
			// GetChild(lasttriggered).
			checkpoints [i].GetComponent<CheckPoint> ().index = i;
		}
	}

	public void  CallTrigger(int indx ,Vector3 pos,Vector3 rot){
		// pos and rot are dropped; only the index is stored.
		lasttriggered = indx;
	}

	public static void Reset(){
		// -1 means no checkpoint reached, so TrigPos returns null and Start leaves the bike where
		// it is.
		lasttriggered = -1;
	}

	public static Transform TrigPos(){
		Transform pos = null;
		if (lasttriggered != -1) {
			// main is assigned in Awake, so this needs a controller to have woken in the current
			// scene.
			pos = main.transform.GetChild (lasttriggered);
		}
		return pos;
	}
}
