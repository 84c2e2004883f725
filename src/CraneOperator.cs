/*
 * Swings RotObj back and forth about one local axis. It first offsets the chosen Euler angle by
 * dist_from_center, then ping-pongs to the opposite offset over rtime seconds with sine easing.
 */
using UnityEngine;

public class CraneOperator : MonoBehaviour {
	public RevAxis axis;
	public GameObject RotObj;
	[Header("Breaking Point")]
	public GameObject breaktrigger;
	public GameObject Rope;
	public float dist_from_center=5f,rtime=1f;
	// Use this for initialization
	void Start () {
		if (axis == RevAxis.X) {
			Vector3 tar = RotObj.transform.localEulerAngles; 
			// Example: a start x of 0 and a distance of 5 set x to 5 and end at -5, giving a 10°
			// swing centred on the original angle. The Y and Z branches below work the same way.
			tar.x = tar.x + dist_from_center;
			RotObj.transform.localEulerAngles = tar;
			float endposition = tar.x - (dist_from_center * 2);
			iTween.RotateTo (RotObj, iTween.Hash ("x", endposition, 
				"time", rtime,"easeType",iTween.EaseType.easeInOutSine, "loopType", iTween.LoopType.pingPong, 
				"islocal", true)); 
		}
		if (axis == RevAxis.Y) {
			Vector3 tar = RotObj.transform.localEulerAngles; 
			tar.y = tar.y + dist_from_center;
			RotObj.transform.localEulerAngles = tar;
			float endposition = tar.y - (dist_from_center * 2);
			iTween.RotateTo (RotObj, iTween.Hash ("y", endposition, 
				"time", rtime,"easeType",iTween.EaseType.easeInOutSine, "loopType", iTween.LoopType.pingPong, 
				"islocal", true)); 
		}
		if (axis == RevAxis.Z) {
			Vector3 tar = RotObj.transform.localEulerAngles; 
			tar.z = tar.z + dist_from_center;
			RotObj.transform.localEulerAngles = tar;
			float endposition = tar.z - (dist_from_center * 2);
			iTween.RotateTo (RotObj, iTween.Hash ("z", endposition, 
				"time", rtime,"easeType",iTween.EaseType.easeInOutSine, "loopType", iTween.LoopType.pingPong, 
				"islocal", true)); 
		}
	}
	/// <summary>
	/// Called by BreakTrigger. This only hides the rope; the swing keeps running.
	/// </summary>
	public void Triggered(){
		Rope.SetActive (false);
	}
}

/// <summary>
/// Chooses which local Euler component CraneOperator swings.
/// </summary>
public enum RevAxis { X, Y, Z }
