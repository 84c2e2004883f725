/*
 * Breaks apart the Body objects when a Player-tagged collider enters. Each gets a gravity
 * Rigidbody and is destroyed seven seconds later, and the assigned crane is told to drop its rope.
 */
using UnityEngine;

public class BreakTrigger : MonoBehaviour {
	public GameObject[] Body;
	public int Mass=1;
	Rigidbody rb;
	public CraneOperator crane;
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			// rb is set by the first entry, so Rigidbody components are added only once; later
			// entries only call the crane again.
			if (rb == null) {
				for (int i = 0; i < Body.Length; i++) {
					rb = Body [i].AddComponent<Rigidbody> ();
					rb.useGravity = true;
					rb.mass = Mass;
					DestroyBody (Body [i]);
				}
			}
			if (crane != null){
				crane.Triggered ();
			}
		}
	}

	void DestroyBody(GameObject g){
		Destroy (g, 7);
	}
}
