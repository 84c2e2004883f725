using UnityEngine;

/// <summary>
/// Holds the neck and c_neck references only and does nothing itself.
/// </summary>
public class CharAnimator : MonoBehaviour {
	public Transform neck,c_neck;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
