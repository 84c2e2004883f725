/*
 * When a Player-tagged collider enters, this sets started on the BezierController of the child
 * named Plane, which Start finds once.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour {

    GameObject plane;
    // Use this for initialization
    void Start()
    {
        plane = transform.Find("Plane").gameObject;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (plane!=null)
            {
                plane.GetComponent<BezierController>().started = true;
            }
        }
    }
}
